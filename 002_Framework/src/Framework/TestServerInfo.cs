using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Framework
{
    public class ServersInfo
    {
        public string IP;
        public int Port;
        public string Name;
    }

    /// <summary>
    /// Reads the test server list shipped as the text asset "ServerList" (ServerList.xml), in
    /// the layout of the login server's list: &lt;X&gt;&lt;Servers&gt;&lt;S Name IP Port/&gt;...
    /// </summary>
    public static class TestServerInfo
    {
        /// <summary>
        /// Null when the list is missing.
        /// </summary>
        public static ServersInfo[] ReadServerListFromXml()
        {
            var text_asset = Resources.Load<TextAsset>("ServerList");
            if (text_asset == null)
            {
                return null;
            }

            var server_list = new XmlDocument();
            server_list.XmlResolver = null;
            server_list.LoadXml(text_asset.text);
            var servers = new List<ServersInfo>();
            XmlNode servers_node = server_list.DocumentElement != null ? server_list.DocumentElement.SelectSingleNode("Servers") : null;
            if (servers_node != null)
            {
                foreach (XmlNode server_node in servers_node.ChildNodes)
                {
                    if (server_node.Attributes != null)
                    {
                        servers.Add(new ServersInfo
                        {
                            IP = server_node.Attributes["IP"].Value,
                            Port = int.Parse(server_node.Attributes["Port"].Value),
                            Name = server_node.Attributes["Name"].Value,
                        });
                    }
                }
            }
            return servers.ToArray();
        }
    }
}
