/*
 * Declares an enum of four status codes with explicit values zero through three.
 */
namespace Component.Users
{
    public enum UserAccessState
    {
        /// <summary>
        /// Zero is also what an unassigned field of this enum defaults to.
        /// </summary>
        完成 = 0,
        用户名已经存 = 1,
        邮件已经被其他用户使用 = 2,
        用户名或密码不正确 = 3,
    }
}
