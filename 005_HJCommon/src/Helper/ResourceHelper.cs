/*
 * Shared front for the HJResourceManager instance that forwards bitmap, image and string lookups
 * by key.
 */
using System;
using System.Text;
using System.Drawing;
using Resource;
using Resource.CalmeVan;

namespace HJCommon.Helper
{
    public class ResourceHelper
    {
        private static ResourceHelper instance = null;

        public static ResourceHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new ResourceHelper();
                return instance;
            }
        }

        public Bitmap GetPicture(string picName)
        {
            return HJResourceManager.Instance.GetBitmap(picName);
        }

        public Image GetImage(String picName)
        {
            return HJResourceManager.Instance.GetImage(picName);
        }

        public String GetString(string Key)
        {
            // A call with only a key binds here rather than to the params overload, so braces in
            // the text are left untouched.
            return HJResourceManager.Instance.GetString(Key);
        }

        public String GetString(string key, params string[] args)
        {
            // The looked-up string is the format: "Hello {0}" with arg "Li" gives "Hello Li"; a
            // placeholder index beyond the supplied args makes String.Format throw
            // FormatException.
            return String.Format(GetString(key), args);
        }

        private ResourceHelper() { }
    }
}
