using System.IO;
using System.Xml;

namespace deditor.api
{
    public class XMLHelper
    {
        /// <summary>
        /// 读取xml文件，返回xpath选中的节点
        /// </summary>
        public static XmlNode GetXmlNodeByXpath(string xmlFileName, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            using (FileStream fs = File.OpenRead(xmlFileName))
            {
                doc.Load(fs);
            }
            return doc.SelectSingleNode(xpath);
        }
    }
}
