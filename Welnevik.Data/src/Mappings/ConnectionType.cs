/*
 * Declares six connection names, Context through Context5, whose underlying values run from zero
 * to five in declaration order.
 */
namespace Welnevik.Data.Mappings
{
    public enum ConnectionType
    {
        Context,
        Context1,
        Context2,
        Context3,
        Context4,
        Context5,
    }
}
