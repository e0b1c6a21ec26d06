/*
 * Builds the top menu as HTML list items from MenuModel entries, marking the entry for the current
 * request path. An item gets the "nbdl current" class when its URL equals the path, ignoring case.
 * Any item whose URL contains "/Report" or "/Tool" is also marked when the path contains the same
 * fragment, so pages within those sections highlight their section's entry.
 */
using System;
using System.Linq;
using System.Configuration;
using Module.MODEL;

namespace TramBTS.Common
{
    public class Load
    {
        public string LoadMenu(string path)
        {
            string strLstMenu = "";
            MenuModel menu = new MenuModel();
            var lstMenu = menu.GetAll();

            foreach (var item in lstMenu)
            {
                string current = item.Url.ToLower() == path.ToLower() ? "nbdl current" : "";

                // The section checks can only set the class, never clear it, so an exact match
                // stays marked, and a path containing both fragments marks items from both
                // sections.
                if (path.Contains("/Report"))
                {
                    if (item.Url.Contains("/Report"))
                    {
                        current = "nbdl current";
                    }
                }

                if (path.Contains("/Tool"))
                {
                    if (item.Url.Contains("/Tool"))
                    {
                        current = "nbdl current";
                    }
                }

                string url = string.Format("{0}{1}", ConfigurationManager.AppSettings["AliasUrl"], item.Url);
                strLstMenu += "<li><a href=\"" + url + "\" class=\"" + current + "\">" + item.MenuName + "</a></li>";
            }

            return strLstMenu;
        }
    }
}
