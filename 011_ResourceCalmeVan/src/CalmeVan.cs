/*
 * Reads resources embedded in the assembly that declares ProjectResource, through two lazily
 * created singletons. HJResourceManager builds each resource name from the assembly's simple name,
 * a folder prefix and a file name, and returns the stream as an Image, Bitmap, text, raw stream or
 * XmlDocument. Its GetString looks up text through ProjectResource.XmlStringNavigator, which
 * parses the string XML on first use and caches it. ProjectResource caches the menu, data grid,
 * chat-record and leave-word documents after their first load, while IndustryDocument and
 * CountryDocument parse a new copy on every read.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Drawing;

namespace Resource.CalmeVan
{
   #region CalmeVanManager CalmeVan管理
   public class HJResourceManager
   {
      /// <summary>
      /// Created by the first read of Instance and returned by every later read.
      /// </summary>
      private static HJResourceManager instance;
      private Assembly assembly;
      /// <summary>
      /// Prefix of every resource name below; set once in the constructor from the assembly's
      /// simple name.
      /// </summary>
      private string AsspmblyName;

      /// <summary>
      /// CalmeVan單一實例
      /// </summary>
      public static HJResourceManager Instance
      {
         get
         {
            if (instance == null)
               instance = new HJResourceManager();

            return instance;
         }
      }

      /// <summary>
      /// 根據Key值,到XML取得Setting語系文字
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>        
      public string GetString(string key)
      {
         // The key is placed inside the XPath query, which matches Item elements under the root
         // StringResource whose Key attribute equals it.
         string xpath = string.Format("/StringResource/Item[@Key='{0}']", key);
         XPathNodeIterator XmlIterator = ProjectResource.Instance.XmlStringNavigator.Select(xpath);
         // Only the first match is used; with no match the result is an empty string rather than
         // null.
         if (XmlIterator.MoveNext())
            return XmlIterator.Current.GetAttribute("Value", "");
         else
            return "";
      }

      public string GetString(string key, params string[] args)
      {
         // The looked-up text is the format string, so a Value of "Hello {0}" with args "Ann"
         // gives "Hello Ann"; an unknown key formats "" and gives "".
         return string.Format(GetString(key), args);
      }


      /// <summary>
      /// 取在Resource.Image下的圖片
      /// </summary>
      /// <param name="imageName"></param>
      /// <returns></returns>
      public Image GetImage(string imageName)
      {
         // With an assembly named MyLib and imageName "a.png" the resource name is
         // "MyLib.ImagesResource.a.png".
         System.IO.Stream stream = assembly.GetManifestResourceStream(AsspmblyName + ".ImagesResource." + imageName);

         // Passing true lets the decoder apply color management data embedded in the image.
         Image imageSource = Image.FromStream(stream, true);

         return imageSource;
      }

      /// <summary>
      /// 取在Resource.Image下的 Bitmap 圖片
      /// </summary>
      /// <param name="imageName"></param>
      /// <returns></returns>
      public Bitmap GetBitmap(string imageName)
      {
         System.IO.Stream stream = assembly.GetManifestResourceStream(AsspmblyName + ".ImagesResource." + imageName);

         // The as cast gives null when the decoded image is not a Bitmap, for example a metafile.
         Bitmap bit = Image.FromStream(stream, true) as Bitmap ;
         return bit;
      }

      /// <summary>
      /// 取FileResource路徑下的檔案
      /// </summary>
      /// <param name="fileName"></param>
      /// <returns></returns>
      public Stream GetFileStream(string fileName)
      {
         // The caller receives the stream and is responsible for disposing it;
         // GetManifestResourceStream gives null when no resource has this name.
         System.IO.Stream stream = assembly.GetManifestResourceStream(AsspmblyName + ".FileResource." + fileName);
         
         return stream;
         
      }

      /// <summary>
      /// Get file string from Resource Folder
      /// </summary>
      /// <param name="fileName">file name, you can use Instance.GetString("res_File_TRSMandarainBool")</param>
      /// <returns></returns>
      public string GetFileString(string fileName)
      {
         System.IO.Stream stream = assembly.GetManifestResourceStream(AsspmblyName + ".FileResource." + fileName);

         // StreamReader detects the encoding from a byte order mark and falls back to UTF-8.
         System.IO.StreamReader sr = new System.IO.StreamReader(stream);

         return sr.ReadToEnd();
      }



      public XmlDocument GetXmlDocument (string fileName)
      {
         // Reads from the same MenuResource folder as ProjectResource.MainMenuDocument.
         System.IO.Stream stream = assembly.GetManifestResourceStream (AsspmblyName+".MenuResource."+fileName);
         XmlDocument xmldoc = new XmlDocument ();
         xmldoc.Load (stream);

         return xmldoc;

      }

      /// <summary>
      /// Private, so Instance is the only way to create one; using typeof(ProjectResource) makes
      /// both classes read from the same assembly.
      /// </summary>
      private HJResourceManager()
      {
         // 取得自己assemble
         assembly = Assembly.GetAssembly(typeof(ProjectResource));

         //取得assemble 名稱
         AsspmblyName = assembly.GetName().Name;

      }

   }
   #endregion
   /// <summary>
   /// Project 內 使用的文件設置物
   /// </summary>
   public class ProjectResource
   {
      private static ProjectResource instance;
      /// <summary>
      /// The null-initialized fields below mean "not loaded yet"; each property fills its field on
      /// first access.
      /// </summary>
      private XmlDocument mainMenuDocument = null;
      private XPathNavigator xmlStringNavigator = null;
      private XmlDocument datagridDocument = null;
      private System.Reflection.Assembly assembly;

      //以下請開發者自己加入寫法
      private XmlDocument LeaveWordState = null;
      private XmlDocument UIChatRecords = null;
      //End


      /// <summary>
      /// ProjectResource單一實例
      /// </summary>
      public static ProjectResource Instance
      {
         get
         {
            if (instance == null)
               instance = new ProjectResource();

            return instance;   
         }
      }


      public XmlDocument IndustryDocument
      {
         get
         {
            // A fresh document is built on each access, so edits one caller makes are not seen by
            // another.
            XmlDocument IndustryDocument = new XmlDocument();
            System.IO.Stream IndustryStream;
            string assemblyName = assembly.GetName().Name;
            IndustryStream = assembly.
               GetManifestResourceStream(assemblyName + ".Industry.xml");
            IndustryDocument.Load(IndustryStream);
            return IndustryDocument;
         }
      }

      public XmlDocument CountryDocument
      {
         get
         {
            // Same pattern as IndustryDocument: parsed again on every read and never cached.
            XmlDocument CountryDocument = new XmlDocument();
            System.IO.Stream CountryStream;
            string assemblyName = assembly.GetName().Name;
            CountryStream = assembly.
               GetManifestResourceStream(assemblyName + ".XmlCountry.xml");
            CountryDocument.Load(CountryStream);
            return CountryDocument;
         }
      }




      public XmlDocument MainMenuDocument
      {
         get
         {

            // The cached document is shared by all callers until ClearMainMenuDocument resets it.
            if (mainMenuDocument != null) return mainMenuDocument;

            mainMenuDocument = new XmlDocument();
            System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".MenuResource.XMLMainMenu.xml");
            mainMenuDocument.Load(stream);

            return mainMenuDocument;
         }

      }

      public XPathNavigator XmlStringNavigator
      {
         get
         {

            if (xmlStringNavigator != null) return xmlStringNavigator;

            System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".StringResource.XMLString.xml");
            // An XPathDocument is a read-only store suited to queries; this one navigator serves
            // every GetString call.
            xmlStringNavigator = new XPathDocument(stream).CreateNavigator();

            return xmlStringNavigator;
         }
      }

      public XmlDocument DataGridDocument
      {
         get
         {
            // Loaded once and then shared, like MainMenuDocument, but with no method to reset it.
            if (datagridDocument != null) return datagridDocument;

            datagridDocument = new XmlDocument();
            System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".DataGridResource.DataViewConfig.xml");
            datagridDocument.Load(stream);
            return datagridDocument;
         }
      }
      
      private ProjectResource()
      {
         assembly = Assembly.GetAssembly(typeof(ProjectResource));
      }


      public void ClearMainMenuDocument()
      {
         // The next MainMenuDocument read reloads the menu from the resource; callers already
         // holding the old document keep it.
         mainMenuDocument = null;  
      }

      /// <summary>
      /// 以下請開發者自行加入寫法
      /// </summary>
      public XmlDocument UIChatRecordsDocument
      {
         get
         {
            // Loaded only on the first read; the using block disposes the stream once Load has
            // parsed it.
            if (UIChatRecords == null)
            {
               UIChatRecords = new XmlDocument();
               // This local variable hides the assembly field inside the block.
               System.Reflection.Assembly assembly = Assembly.GetAssembly(typeof(ProjectResource));                
               using (System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".UIChatRecords.xml"))
               {
                  UIChatRecords.Load(stream); 
               }
               assembly = null;
            }
            return UIChatRecords;
         }
      }
      public XmlDocument UILeaveWordState
      {
         get
         {
            // Same lazy load as UIChatRecordsDocument, reading UILeaveWord.xml into the
            // LeaveWordState field.
            if (LeaveWordState == null)
            {
               LeaveWordState = new XmlDocument();
               System.Reflection.Assembly assembly = Assembly.GetAssembly(typeof(ProjectResource));                
               using (System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".UILeaveWord.xml"))
               {
                  LeaveWordState.Load(stream); 
               }
               assembly = null;
            }
            return LeaveWordState;
         }
      }
      //End
   }
}
