using System;

namespace ServiceStack.Redis.Extend.Test
{
    /// <summary>
    /// 类名：User
    /// </summary>
    public class User
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName{ get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email{ get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime Birthday{ get; set; }

        /// <summary>
        /// 街道地址
        /// </summary>
        public string Address{ get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string Region{ get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country{ get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City{ get; set; }

    }
}
