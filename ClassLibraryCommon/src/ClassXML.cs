/*
 * Keeps settings in an XML file whose root holds one child element per key, with the element text
 * as the value. Each Read, Write and DelNode call reloads the file through Load. Load creates a
 * file with an empty root when none exists, so even a read can create the file. Errors are
 * appended to the caller's ErrorMessage and reported as false. GetAppConfigSetting instead reads
 * any XML from a path or web address and searches the whole document.
 */
using System;
using System.Net;
using System.Xml;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 本地 XML 配置文件：根元素下每个设置一个元素，元素名为键名，内容为值。文件不存在时自动建立。
    /// </summary>
    public static class ClassXML
    {
        private static XmlDocument Load(string FileName)
        {
            XmlDocument Doc = new XmlDocument();
            if (System.IO.File.Exists(FileName)) Doc.Load(FileName);
            else
            {
                Doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Configuration />");
                Doc.Save(FileName);
            }
            return Doc;
        }

        public static bool Read(string FileName, string Key, ref string Value, ref string ErrorMessage)
        {
            try
            {
                // The indexer returns the root's first direct child with this exact,
                // case-sensitive name, or null.
                XmlElement Node = Load(FileName).DocumentElement[Key];
                // Value is left untouched on every failure path.
                if (Node == null)
                {
                    ErrorMessage += "配置文件中“" + Key + "”关键字不存在。\n";
                    return false;
                }
                Value = Node.InnerText;
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                return false;
            }
        }

        // 值为“是”、True 或 1 时为 true
        public static bool Read(string FileName, string Key, ref bool Value, ref string ErrorMessage)
        {
            string Text = "";
            if (!Read(FileName, Key, ref Text, ref ErrorMessage)) return false;
            // Any other text, including an empty element, reads as false. If the key is missing,
            // Value keeps its previous value and the method returns false.
            Value = Text == "是" || Text == "1" || Text.Equals("True", StringComparison.OrdinalIgnoreCase);
            return true;
        }

        public static bool Read(string FileName, bool Flag, string Key, ref string Value, ref string ErrorMessage)
        {
            return Read(FileName, Key, ref Value, ref ErrorMessage);
        }

        public static bool Write(string FileName, string Key, string Value, ref string ErrorMessage)
        {
            try
            {
                XmlDocument Doc = Load(FileName);
                // A missing key is added as the root's new last child. Key must be a legal XML
                // element name, or CreateElement throws and the catch reports the error.
                XmlElement Node = Doc.DocumentElement[Key] ?? (XmlElement)Doc.DocumentElement.AppendChild(Doc.CreateElement(Key));
                // Null is stored as an empty element, which Read then returns as an empty string.
                Node.InnerText = Value ?? "";
                Doc.Save(FileName);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                return false;
            }
        }

        public static bool Write(string FileName, bool Flag, string Key, string Value, ref string ErrorMessage)
        {
            return Write(FileName, Key, Value, ref ErrorMessage);
        }

        // 删除一项；该项不存在时也返回 true
        public static bool DelNode(string FileName, string Key, ref string ErrorMessage)
        {
            try
            {
                XmlDocument Doc = Load(FileName);
                XmlElement Node = Doc.DocumentElement[Key];
                // The file is saved only when something was actually removed.
                if (Node != null)
                {
                    Doc.DocumentElement.RemoveChild(Node);
                    Doc.Save(FileName);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                return false;
            }
        }

        // 从网址（http://...）或本地文件读取 XML 中第一个名为 Key 的元素
        public static bool GetAppConfigSetting(string Url, string Key, ref string Value, ref string ErrorMessage)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                // This prefix test also admits https and any local path that begins with "http".
                // The request times out after 5000 milliseconds.
                if (Url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    WebRequest Request = WebRequest.Create(Url);
                    Request.Timeout = 5000;
                    using (WebResponse Response = Request.GetResponse()) Doc.Load(Response.GetResponseStream());
                }
                else Doc.Load(Url);
                // GetElementsByTagName searches at any depth; the first match in document order
                // wins.
                XmlNodeList Nodes = Doc.GetElementsByTagName(Key);
                if (Nodes.Count == 0)
                {
                    ErrorMessage += "配置文件中“" + Key + "”关键字不存在。\n";
                    return false;
                }
                Value = Nodes[0].InnerText;
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                return false;
            }
        }
    }
}
