/*
 * Declares an intercept class with no members and no declared base type.
 */
namespace CYRERIO.Dorremex.App.Intercepts
{
    public class EmptyIntercept
    {
    }
}
