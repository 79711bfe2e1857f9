/*
 * Checks a new session's starting values and that SetData replaces its lists, then that user JSON
 * binds to OlxUser's nested data fields. The tests build models directly, without the dialog or
 * any settings file.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests;

public class ModelTests
{
    [Fact]
    public void SessionStartsAndSetDataSwapsTheLists()
    {
        var cfg = new AppSettings();
        var session = new AppSession("code", "name", cfg);
        // A new session starts at page 1, scroll 1 and target limit 10, and keeps the given
        // settings object itself.
        Assert.Equal([1, 1, 10], new[] { session.Page, session.ScrollKe, session.TargetLimit });
        Assert.Same(cfg, session.Cfg);
        Assert.Empty(session.Results);
        var created = session.LastUpdate;
        // The pause gives LastUpdate a clock tick to move, so the later comparison is strict.
        System.Threading.Thread.Sleep(20);
        var results = new List<Lead> { new() };
        var logs = new List<Log> { new() };
        // SetData keeps the passed lists themselves, not copies, and refreshes LastUpdate.
        session.SetData(results, logs);
        Assert.Same(results, session.Results);
        Assert.Same(logs, session.Logs);
        Assert.True(session.LastUpdate > created);
    }

    [Fact]
    public void UserJsonDeserializes()
    {
        // Fields sit under a "data" object; images holds one empty object and showroom_address is
        // an empty object, yet both still bind.
        var user = JsonConvert.DeserializeObject<OlxUser>("{\"data\":{\"id\":7,\"name\":\"Ana\",\"phone\":\"6123\",\"has_phone\":true,\"images\":[{}],\"showroom_address\":{}}}");
        Assert.Equal(7, user.data.id);
        Assert.Equal("Ana", user.data.name);
        Assert.Equal("6123", user.data.phone);
        Assert.True(user.data.has_phone);
        Assert.Single(user.data.images);
        Assert.NotNull(user.data.showroom_address);
    }
}
