/*
 * Sexes for User.Sex. Each is saved as its number, in declaration order: Male 0, Femele 1.
 */
namespace Component.Users
{
    public enum SexType
    {
        Male,
        Femele,
    }
}
