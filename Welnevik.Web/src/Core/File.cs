/*
 * Carries an uploaded file's bytes together with its name, extension and size, each as a plain
 * settable value.
 */
namespace Welnevik.Core
{
    /// <summary>
    /// 上传的文件内容
    /// </summary>
    public class File
    {
        byte[] mData;
        string mFileType;
        string mName;
        /// <summary>
        /// Size is set on its own and is not derived from Data, so the two can disagree.
        /// </summary>
        long mSize;

        public byte[] Data
        {
            get { return mData; }
            set { mData = value; }
        }

        /// <summary>
        /// The extension with its dot, e.g. ".txt".
        /// </summary>
        public string FileType
        {
            get { return mFileType; }
            set { mFileType = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public long Size
        {
            get { return mSize; }
            set { mSize = value; }
        }
    }
}
