using BlowfishNET.JavaInterop;

namespace CYRERIO.Dorremex.App
{
    /// <summary>
    /// 核心配置
    /// </summary>
    public class Core
    {
        /// <summary>
        /// Blow加密配置
        /// </summary>
        public static BlowfishEasy BlowfishEasy = new BlowfishEasy("BLOWFISH_KEY_PLACEHOLDER");
    }
}
