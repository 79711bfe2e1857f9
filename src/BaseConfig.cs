/*
 * Gives each type argument one shared, settable static instance, made by its parameterless
 * constructor.
 */
namespace Obsalin;

public class BaseConfig<T> where T : new()
{
    public static T Current { get; set; } = new T();
}
