using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Text;

namespace ExistingWebSites
{
    public class WebSites
    {
        /// <summary>
        /// Reads the ServerComment of each child of the local IIS W3SVC metabase node and joins
        /// them into one string, each followed by '~', so "A" and "B" give "A~B~".
        /// </summary>
        public string ListSites()
        {
            List<string> myWebSiteList = new List<string>();
            try
            {
                using (DirectoryEntry IISRoot = new DirectoryEntry("IIS://localhost/W3SVC"))
                foreach (DirectoryEntry IISSite in IISRoot.Children)
                using (IISSite)
                {
                    PropertyCollection IISProperty = IISSite.Properties;
                    // Children without a ServerComment value are skipped, so the list can be
                    // shorter than the number of children.
                    if (IISProperty["ServerComment"] != null && null != IISProperty["ServerComment"].Value)
                    {
                        myWebSiteList.Add(IISProperty["ServerComment"].Value.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error the names gathered so far are still returned, and an empty string
                // if none were.
                MessageBox.Show(ex.Message, "Sysem Error");
            }
            StringBuilder result=new StringBuilder();
            foreach (string item in myWebSiteList)
            {
                result.AppendFormat("{0}~", item);
            }

            return result.ToString();
        }


        public int FindWebSiteNumber(string serverComment)
        {
            try
            {
                // Keeps only the text before the first '\0', so "Site\0junk" is matched as "Site".
                serverComment = serverComment.Split('\0')[0];

                using (DirectoryEntry IISRoot = new DirectoryEntry("IIS://localhost/W3SVC"))
                foreach (DirectoryEntry IISSite in IISRoot.Children)
                using (IISSite)
                {
                    PropertyCollection IISProperty = IISSite.Properties;
                    if (IISProperty["ServerComment"] != null && null != IISProperty["ServerComment"].Value)
                    {
                        // The first child whose name matches, ignoring case, wins.
                        if (IISProperty["ServerComment"].Value.ToString().Equals(serverComment, StringComparison.OrdinalIgnoreCase))
                        {
                            // The number is the last path segment, so ".../W3SVC/3" gives 3.
                            return Convert.ToInt32(IISSite.Path.Substring(IISSite.Path.LastIndexOf("/") + 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Sysem Error");

            }
            // Zero means no match was found or an error was shown.
            return 0;

        }
    }
}
