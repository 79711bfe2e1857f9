/*
 * Declares an empty class with no members, so it carries no data or behaviour.
 */
namespace Obsalin;

public class OlxShowroomAddress
{
}
