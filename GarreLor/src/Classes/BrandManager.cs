/*
 * Reads an XML file of fonts and colours kept in the application data folder and copies its values
 * into static appearance properties of the login form, the main window controls and the client
 * area template. ReadSettings drives the work: it calls Load, which first writes a default file
 * built from the properties' current values if none exists, then walks fixed XPath locations with
 * SelectOrCreateNode and parses each element's text with Text2Color or Text2Font. The class keeps
 * the file path and one shared XmlDocument; ReadSettings must run before Save or SaveSettings so
 * that there is a document to write. Colours travel as "R;G;B;" and fonts as
 * "family;Npt;style+style;", written by Color2Text and Font2Text and read back by their inverse
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using GarreLor.Properties;

namespace GarreLor.Classes
{
    #region BrandManager

    /// <summary>
    /// manages brand settings, i.e. (font and colors for various items)    
    /// </summary>
    public static class BrandManager
    {
        /// <summary>
        /// the file name of the app-wide settings defintions
        /// </summary>
        private static string fileName;
        /// <summary>
        /// the xml document handler
        /// </summary>
        private static XmlDocument xmlDocument = null;

        /// <summary>
        /// Runs once, before the first use of any member, so the file path stays the same for the
        /// rest of the process; it joins the application data folder with the file name held in the
        /// application settings.
        /// </summary>
        static BrandManager()
        {
            fileName = System.IO.Path.Combine(Common.Folders.ApplicationData, Settings.Default.APPBRAND_XML);
        }

        /// <summary>
        /// creates a default xml 
        /// </summary>
        private static bool CreateDefault()
        {
            bool returnValue = true;

            LogManager.Log(LogManager.GetCurrentMethodName(), "brand xml not found, creating a default new one", LogManager.LogTypeEnum.Warning);

            // A new document replaces any earlier one, so the default content never mixes with a
            // previously loaded file.
            xmlDocument = new XmlDocument();
            // The default content is built from the values the appearance properties hold right
            // now, turned into text with Color2Text and Font2Text, so ReadSettings parses it back
            // with Text2Color and Text2Font. The element nesting must match the XPath expressions
            // used in ReadSettings, or those settings fall back to the SelectOrCreateNode
            // defaults. The whitespace between elements is not needed for parsing.
            xmlDocument.InnerXml =
                @"<?xml version=""1.0"" encoding=""UTF-8""?>" +
                "<brand>" +                
                "  <name>jalvefen</name>" +
                "  <version>1.0</version>" +
                "  <layout>" +
                    #region login

                    @"  <login>" +
                    @"    <form>" +
                    @"      <fonts> " +
                    string.Format(@"        <default>{0}</default>", Font2Text(GarreLor.Forms.ChangePassword.FontDefault)) +
                    @"      </fonts> " +
                    @"      <colors> " +
                    string.Format(@"        <forecolor>{0}</forecolor>", Color2Text(GarreLor.Forms.ChangePassword.FormForeColor)) +
                    string.Format(@"        <backcolor>{0}</backcolor>", Color2Text(GarreLor.Forms.ChangePassword.FormBackColor)) +
                    @"      </colors> " +
                    @"    </form>" +
                    @"    <panel>" +
                    @"      <colors>" +
                    string.Format(@"        <forecolor>{0}</forecolor>", Color2Text(GarreLor.Forms.ChangePassword.PanelForeColor)) +
                    string.Format(@"        <backcolor>{0}</backcolor>", Color2Text(GarreLor.Forms.ChangePassword.PanelBackColor)) +
                    string.Format(@"        <bordercolor>{0}</bordercolor>", Color2Text(GarreLor.Forms.ChangePassword.PanelBorderColor)) +
                    @"      </colors> " +
                    @"    </panel>" +
                    "   </login>" +

                    #endregion

                    #region main window

                    "  <mdicontainer>" +
                    "    <leftcontainer> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.TreeMenu.MenuItemForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.TreeMenu.MenuItemBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </leftcontainer> " +
                    "     <bottomcontainer> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.TreeMenu.MenuItemForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.TreeMenu.MenuItemBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </bottomcontainer> " +
                    "     <treemenu> " +
                    "       <menuitem> " +
                    "         <fonts> " +
                    string.Format(@"          <description>{0}</description>", Font2Text(Controls.TreeMenu.DescriptionFont)) +
                    "        </fonts> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.TreeMenu.MenuItemForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.TreeMenu.MenuItemBackColor)) +
                    "        </colors> " +
                    "       </menuitem> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.TreeMenu.PanelForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.TreeMenu.PanelBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </treemenu> " +
                    "     <vehicledata> " +
                    "       <text> " +
                    "         <fonts> " +
                    string.Format(@"          <title>{0}</title>", Font2Text(Controls.VehicleData.TitleFont)) +
                    string.Format(@"          <description>{0}</description>", Font2Text(Controls.VehicleData.DescriptionFont)) +
                    "        </fonts> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.VehicleData.TextForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.VehicleData.TextBackColor)) +
                    "        </colors> " +
                    "       </text> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.VehicleData.PanelForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.VehicleData.PanelBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </vehicledata> " +
                    "     <applicationversion> " +
                    "       <text> " +
                    "         <fonts> " +
                    string.Format(@"          <default>{0}</default>", Font2Text(Controls.ApplicationVersion.TextFont)) +
                    "        </fonts> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.ApplicationVersion.TextForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.ApplicationVersion.TextBackColor)) +
                    "        </colors> " +
                    "       </text> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.ApplicationVersion.PanelForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.ApplicationVersion.PanelBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </applicationversion> " +
                    "     <loggeduser> " +
                    "       <text> " +
                    "         <fonts> " +
                    string.Format(@"          <title>{0}</title>", Font2Text(Controls.LoggedUser.TitleFont)) +
                    string.Format(@"          <description>{0}</description>", Font2Text(Controls.LoggedUser.DescriptionFont)) +
                    "        </fonts> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.LoggedUser.TextForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.LoggedUser.TextBackColor)) +
                    "        </colors> " +
                    "       </text> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.LoggedUser.PanelForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.LoggedUser.PanelBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </loggeduser> " +
                    "     <navigationbar> " +                    
                    "       <button> " +
                    string.Format(@"        <font>{0}</font>",  Font2Text(Controls.NavigationBar.ButtonFont)) +                  
                    "        <colors> " +
                    "          <enabled> " +
                    string.Format(@"            <forecolor>{0}</forecolor>", Color2Text(Controls.NavigationBar.EnabledForeColor)) +
                    string.Format(@"            <backcolor>{0}</backcolor>", Color2Text(Controls.NavigationBar.EnabledBackColor)) +
                    "          </enabled> " +
                    "          <disabled> " +
                    string.Format(@"            <forecolor>{0}</forecolor>", Color2Text(Controls.NavigationBar.DisabledForeColor)) +
                    string.Format(@"            <backcolor>{0}</backcolor>", Color2Text(Controls.NavigationBar.DisabledBackColor)) +
                    "          </disabled> " +
                    "          <active> " +
                    string.Format(@"            <forecolor>{0}</forecolor>", Color2Text(Controls.NavigationBar.ActiveForeColor)) +
                    string.Format(@"            <backcolor>{0}</backcolor>", Color2Text(Controls.NavigationBar.ActiveBackColor)) +
                    "          </active> " +
                    "        </colors> " +
                    "       </button> " +
                    "       <panel> " +
                    "         <colors> " +
                    string.Format(@"         <forecolor>{0}</forecolor>", Color2Text(Controls.NavigationBar.PanelForeColor)) +
                    string.Format(@"         <backcolor>{0}</backcolor>", Color2Text(Controls.NavigationBar.PanelBackColor)) +
                    "        </colors> " +
                    "       </panel> " +
                    "     </navigationbar> " +
                    "     <statusbar> " +
                    "       <text> " +
                    "         <fonts> " +
                    string.Format(@"          <default>{0}</default>", Font2Text(Controls.StatusBar.Font)) +
                    "        </fonts> " +
                    "         <colors> " +
                    string.Format(@"          <forecolor>{0}</forecolor>", Color2Text(Controls.StatusBar.ForeColor)) +
                    string.Format(@"          <backcolor>{0}</backcolor>", Color2Text(Controls.StatusBar.BackColor)) +
                    "        </colors> " +
                    "       </text> " +
                    "     </statusbar> " +
                    "   </mdicontainer>" +
                    "  <clientarea>" +
                    "    <title>" +
                    "      <fonts> " +
                    string.Format(@"        <title>{0}</title>", Font2Text(Controls.DynamicTitle.TitleFont)) +
                    string.Format(@"        <subtitle>{0}</subtitle>", Font2Text(Controls.DynamicTitle.SubtitleFont)) +
                    "      </fonts> " +
                    "      <colors> " +
                    string.Format(@"        <forecolor>{0}</forecolor>", Color2Text(Controls.DynamicTitle.TextForeColor)) +
                    string.Format(@"        <backcolor>{0}</backcolor>", Color2Text(Controls.DynamicTitle.TextBackColor)) +
                    "      </colors> " +
                    "     </title>" +
                    "    <default> " +
                    "       <fonts> " +
                    string.Format(@"        <default>{0}</default>", Font2Text(Forms.ChildTemplate.FontDefault)) +
                    "      </fonts> " +
                    "       <colors> " +
                    string.Format(@"        <forecolor>{0}</forecolor>", Color2Text(Forms.ChildTemplate.TextForeColor)) +
                    string.Format(@"        <backcolor>{0}</backcolor>", Color2Text(Forms.ChildTemplate.TextBackColor)) +
                    string.Format(@"        <activeforecolor>{0}</activeforecolor>", Color2Text(Forms.ChildTemplate.ActiveTextForeColor)) +
                    string.Format(@"        <activebackcolor>{0}</activebackcolor>", Color2Text(Forms.ChildTemplate.ActiveTextBackColor)) +
                    "      </colors>" +
                    "     </default>" +
                    "     <panel> " +
                    "       <colors> " +
                    string.Format(@"       <forecolor>{0}</forecolor>", Color2Text(Forms.ChildTemplate.PanelForeColor)) +
                    string.Format(@"       <backcolor>{0}</backcolor>", Color2Text(Forms.ChildTemplate.PanelBackColor)) +
                    "      </colors> " +
                    "     </panel>" +
                    "   </clientarea>" +
                #endregion                
                    
                    "   </layout>" +
                "</brand>";

            // The method's result is the result of writing the file; a failed write is logged
            // inside Save and gives false here.
            returnValue = Save();

            // The in-memory copy is dropped so that Load reads the file back from disk, the same
            // as it would for a file that already existed.
            xmlDocument = null;

            return returnValue;
        }

        /// <summary>
        /// load xml file to initialize all members
        /// </summary>
        private static bool Load()
        {
            string name = null;
            string version = null;

            bool returnValue = false;

            XmlNodeList elements = null;

            // Load is the only caller of CreateDefault, and only when the file is missing. The
            // result of CreateDefault is not checked here: if the write failed, the file is still
            // absent, the load below throws, and the catch returns false.
            if (!File.Exists(fileName))
            {
                CreateDefault();                
            }

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "loading brand settings from xml..");

                // A new document is created on each call, so settings from an earlier ReadSettings
                // call are discarded before the file is parsed.
                xmlDocument = new XmlDocument();
                // Both a missing file and malformed XML throw here and end in the catch block
                // below.
                xmlDocument.Load(fileName);

                returnValue = true;

                LogManager.Log(LogManager.GetCurrentMethodName(), "brand settings loaded succesfully");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. xmlDocument is left holding the new, empty
                // document created just above.
                LogManager.Log(LogManager.GetCurrentMethodName(), "error loading brand settings. " + ex.Message, LogManager.LogTypeEnum.Critical);
                // returnValue is still false at this point, so a file that cannot be read makes
                // ReadSettings stop before any property is changed.
                return returnValue;
            }

            // GetElementsByTagName searches the whole tree at any depth, so the first element
            // called "name" anywhere in the file is taken, not only a direct child of the root.
            elements = xmlDocument.GetElementsByTagName("name");
            if (elements.Count >= 1)
            {
                name = elements.Item(0).InnerText;
            }
            // returnValue was already set to true after the successful load, so this early return,
            // and the one for a missing version below, still report true.
            if (name == null)
            {
                return returnValue;
            }

            elements = xmlDocument.GetElementsByTagName("version");
            if (elements.Count >= 1)
            {
                version = elements.Item(0).InnerText;
            }
            if (version == null)
            {
                return returnValue;
            }

            returnValue = true;

            return returnValue;
        }

        /// <summary>
        /// unload
        /// </summary>
        private static bool Unload()
        {
            // Clears the shared document; after this, Save and UpdateNode have no document to work
            // on until Load runs again.
            xmlDocument = null;
            return true;
        }

        /// <summary>
        /// saves xml
        /// </summary> 
        public static bool Save()
        {
            bool returnValue = false;

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "saving settings to xml file..");

                // Writes the whole shared document to the fixed path and overwrites any existing
                // file. If xmlDocument is null, the call throws and the catch below turns that
                // into false.
                xmlDocument.Save(fileName);

                LogManager.Log(LogManager.GetCurrentMethodName(), "settings saved successfully");

                returnValue = true;
            }
            catch (Exception)
            {
                // The exception is not bound to a variable, so its message does not reach the log;
                // only the fixed text is written.
                LogManager.Log(LogManager.GetCurrentMethodName(), "error saving settings to xml", LogManager.LogTypeEnum.Critical);
            }

            return returnValue;
        }

        /// <summary>
        /// reads available settings from xml
        /// </summary>
        public static bool ReadSettings()
        {
            XmlNode layoutNode = null;

            XmlNode loginNode = null;

            XmlNode mdiContainerNode = null;
            XmlNode leftContainerNode = null;
            XmlNode bottomContainerNode = null;
            XmlNode treeMenuNode = null;
            XmlNode vehicleDataNode = null;
            XmlNode applicationVersionNode = null;
            XmlNode loggedUserNode = null;
            XmlNode navigationBarNode = null;
            XmlNode statusBarNode = null;

            XmlNode clientAreaNode = null;

            XmlNode node = null;

            bool returnValue = false;

            // Everything below reads from the document that Load has just filled, so a failed load
            // returns false at once and leaves every appearance property as it was.
            returnValue = Load();
            if (!returnValue) return returnValue;

            // Each SelectOrCreateNode call returns the node found at the absolute path. When
            // nothing is found, it appends the given XML fragment under the given parent, or at
            // document level when the parent is null, and searches again.
            node = SelectOrCreateNode("/brand", null, "<brand/>");

            layoutNode = SelectOrCreateNode("/brand/layout", node, "<layout/>");
            //login settings
            loginNode = SelectOrCreateNode("/brand/layout/login", layoutNode, "<login/>");

            XmlNode valueNode = null;

            // The login settings fall back to empty elements, and each new element is placed
            // directly under the login node. When the intermediate form, panel, fonts or colors
            // elements are absent, the search by full path still finds nothing, valueNode is null,
            // and the property keeps its current value.
            valueNode = SelectOrCreateNode("/brand/layout/login/form/fonts/default", loginNode, "<default/>");
            if (valueNode != null)
            {
                // If an element exists but is empty, Text2Font gets one part after the split and
                // returns the system default font.
                GarreLor.Forms.ChangePassword.FontDefault = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/login/form/colors/forecolor", loginNode, "<forecolor/>");
            if (valueNode != null)
            {
                // An empty element or one with fewer than three parts gives Color.Black, because
                // Text2Color starts from that value.
                GarreLor.Forms.ChangePassword.FormForeColor = Text2Color(valueNode.InnerText);
            }
            valueNode = SelectOrCreateNode("/brand/layout/login/form/colors/backcolor", loginNode, "<backcolor/>");
            if (valueNode != null)
            {
                GarreLor.Forms.ChangePassword.FormBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/login/panel/colors/forecolor", loginNode, "<forecolor/>");
            if (valueNode != null)
            {
                GarreLor.Forms.ChangePassword.PanelForeColor = Text2Color(valueNode.InnerText);
            }
            valueNode = SelectOrCreateNode("/brand/layout/login/panel/colors/backcolor", loginNode, "<backcolor/>");
            if (valueNode != null)
            {
                GarreLor.Forms.ChangePassword.PanelBackColor = Text2Color(valueNode.InnerText);
            }
            valueNode = SelectOrCreateNode("/brand/layout/login/panel/colors/bordercolor", loginNode, "<bordercolor/>");
            if (valueNode != null)
            {
                GarreLor.Forms.ChangePassword.PanelBorderColor = Text2Color(valueNode.InnerText);
            }

            //main window settings

            mdiContainerNode = SelectOrCreateNode("/brand/layout/mdicontainer", layoutNode, "<mdicontainer/>");

            // One fragment creates both the leftcontainer and the panel levels, so the search for
            // the full panel path succeeds in a single step when leftcontainer is missing.
            leftContainerNode = SelectOrCreateNode("/brand/layout/mdicontainer/leftcontainer/panel", mdiContainerNode, "<leftcontainer><panel/></leftcontainer>");
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/leftcontainer/panel/colors/forecolor", leftContainerNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelForeColor)));
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/leftcontainer/panel/colors/backcolor", leftContainerNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelBackColor)));

            bottomContainerNode = SelectOrCreateNode("/brand/layout/mdicontainer/bottomcontainer/panel", mdiContainerNode, "<bottomcontainer><panel/></bottomcontainer>");
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/bottomcontainer/panel/colors/forecolor", bottomContainerNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelForeColor)));
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/bottomcontainer/panel/colors/backcolor", bottomContainerNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelBackColor)));

            // Each group node found here is the parent that receives the fallback fragments of the
            // settings below it.
            treeMenuNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu", mdiContainerNode, "<treemenu/>");

            // From here on, the fallback fragments carry the property's current value in text
            // form. A setting that has to be created therefore reads back to about the value it
            // already had, apart from what the text form loses.
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu/menuitem/fonts/description", treeMenuNode, string.Format("<description>{0}</description>", Font2Text(GarreLor.Controls.TreeMenu.DescriptionFont)));
            if (valueNode != null)
            {
                // Font2Text writes the size rounded to a whole number. For example, a font of 8.25
                // points is stored as "8pt", and reading that text back gives an 8 point font.
                GarreLor.Controls.TreeMenu.DescriptionFont = Text2Font(valueNode.InnerText);
            }
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu/menuitem/colors/forecolor", treeMenuNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.TreeMenu.MenuItemForeColor)));
            if (valueNode != null)
            {
                // Color2Text writes no alpha value, and Text2Color builds an opaque colour, so a
                // partly transparent colour comes back fully opaque after a round trip through the
                // file.
                GarreLor.Controls.TreeMenu.MenuItemForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu/menuitem/colors/backcolor", treeMenuNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.TreeMenu.MenuItemBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.TreeMenu.MenuItemBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu/panel/colors/forecolor", treeMenuNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.TreeMenu.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/treemenu/panel/colors/backcolor", treeMenuNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.TreeMenu.PanelBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.TreeMenu.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            // The vehicle data block follows the same text and panel layout as the blocks below
            // it: two fonts and a colour pair under text, and a colour pair under panel.
            vehicleDataNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata", mdiContainerNode, "<vehicledata/>");

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/text/fonts/title", vehicleDataNode, string.Format("<title>{0}</title>", Font2Text(GarreLor.Controls.VehicleData.TitleFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.TitleFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/text/fonts/description", vehicleDataNode, string.Format("<description>{0}</description>", Font2Text(GarreLor.Controls.VehicleData.DescriptionFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.DescriptionFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/text/colors/forecolor", vehicleDataNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.VehicleData.TextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.TextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/text/colors/backcolor", vehicleDataNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.VehicleData.TextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.TextBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/panel/colors/forecolor", vehicleDataNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.VehicleData.PanelForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/vehicledata/panel/colors/backcolor", vehicleDataNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.VehicleData.PanelBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.VehicleData.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            // The application version block has a single font, stored under the name "default", in
            // place of the title and description pair.
            applicationVersionNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion", mdiContainerNode, "<applicationversion/>");

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion/text/fonts/default", applicationVersionNode, string.Format("<default>{0}</default>", Font2Text(GarreLor.Controls.ApplicationVersion.TextFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.ApplicationVersion.TextFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion/text/colors/forecolor", applicationVersionNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.ApplicationVersion.TextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.ApplicationVersion.TextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion/text/colors/backcolor", applicationVersionNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.ApplicationVersion.TextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.ApplicationVersion.TextBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion/panel/colors/forecolor", applicationVersionNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.ApplicationVersion.PanelForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.ApplicationVersion.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/applicationversion/panel/colors/backcolor", applicationVersionNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.ApplicationVersion.PanelBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.ApplicationVersion.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            // The logged user block repeats the vehicle data layout, with title and description
            // fonts and separate colour pairs for the text and the panel.
            loggedUserNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser", mdiContainerNode, "<loggeduser/>");

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/text/fonts/title", loggedUserNode, string.Format("<title>{0}</title>", Font2Text(GarreLor.Controls.LoggedUser.TitleFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.TitleFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/text/fonts/description", loggedUserNode, string.Format("<description>{0}</description>", Font2Text(GarreLor.Controls.LoggedUser.DescriptionFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.DescriptionFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/text/colors/forecolor", loggedUserNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.LoggedUser.TextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.TextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/text/colors/backcolor", loggedUserNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.LoggedUser.TextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.TextBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/panel/colors/forecolor", loggedUserNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.LoggedUser.PanelForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/loggeduser/panel/colors/backcolor", loggedUserNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.LoggedUser.PanelBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.LoggedUser.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            // The navigation bar keeps its panel colours under panel/colors, and the button
            // settings under button, with one colour pair for each of the three button states.
            navigationBarNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar", mdiContainerNode, "<navigationbar/>");

            // The fallback text for the panel colours is built from the enabled button colours;
            // the value read is stored in the panel colour properties.
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/panel/colors/forecolor", navigationBarNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.NavigationBar.EnabledForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/panel/colors/backcolor", navigationBarNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.NavigationBar.EnabledBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            // Here the font element sits directly under button, not inside a fonts element as in
            // the other blocks, and the default file above uses the same path.
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/font", navigationBarNode, string.Format("<font>{0}</font>", Font2Text(GarreLor.Controls.NavigationBar.ButtonFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.ButtonFont = Text2Font(valueNode.InnerText);
            }

            // The button colours are nested one level deeper, under enabled, disabled and active,
            // and each state has its own fore and back colour.
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/enabled/forecolor", navigationBarNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.NavigationBar.EnabledForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.EnabledForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/enabled/backcolor", navigationBarNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.NavigationBar.EnabledBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.EnabledBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/disabled/forecolor", navigationBarNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.NavigationBar.DisabledForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.DisabledForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/disabled/backcolor", navigationBarNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.NavigationBar.DisabledBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.DisabledBackColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/active/forecolor", navigationBarNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.NavigationBar.ActiveForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.ActiveForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/navigationbar/button/colors/active/backcolor", navigationBarNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.NavigationBar.ActiveBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.NavigationBar.ActiveBackColor = Text2Color(valueNode.InnerText);
            }

            // The status bar has only a text section; it has no separate panel colours.
            statusBarNode = SelectOrCreateNode("/brand/layout/mdicontainer/statusbar", mdiContainerNode, "<statusbar/>");

            // The font read here is applied to the status bar font property.
            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/statusbar/text/fonts/default", statusBarNode, string.Format("<title>{0}</title>", Font2Text(GarreLor.Controls.StatusBar.Font)));
            if (valueNode != null)
            {
                GarreLor.Controls.StatusBar.Font = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/statusbar/text/colors/forecolor", statusBarNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.StatusBar.ForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.StatusBar.ForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/mdicontainer/statusbar/text/colors/backcolor", statusBarNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.StatusBar.BackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.StatusBar.BackColor = Text2Color(valueNode.InnerText);
            }

            //clientarea settings

            clientAreaNode = SelectOrCreateNode("/brand/layout/clientarea", layoutNode, "<clientarea/>");

            // The client area title fonts and colours are read from the title element and applied
            // to the dynamic title properties.
            valueNode = SelectOrCreateNode("/brand/layout/clientarea/title/fonts/title", clientAreaNode, string.Format("<title>{0}</title>", Font2Text(GarreLor.Controls.DynamicTitle.TitleFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.DynamicTitle.TitleFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/title/fonts/subtitle", clientAreaNode, string.Format("<subtitle>{0}</subtitle>", Font2Text(GarreLor.Controls.DynamicTitle.SubtitleFont)));
            if (valueNode != null)
            {
                GarreLor.Controls.DynamicTitle.SubtitleFont = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/title/colors/forecolor", clientAreaNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Controls.DynamicTitle.TextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.DynamicTitle.TextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/title/colors/backcolor", clientAreaNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Controls.DynamicTitle.TextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Controls.DynamicTitle.TextBackColor = Text2Color(valueNode.InnerText);
            }

            // The default font for the client area child template is read from
            // default/fonts/default.
            valueNode = SelectOrCreateNode("/brand/layout/clientarea/default/fonts/default", clientAreaNode, string.Format("<title>{0}</title>", Font2Text(GarreLor.Forms.ChildTemplate.FontDefault)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.FontDefault = Text2Font(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/default/colors/forecolor", clientAreaNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Forms.ChildTemplate.TextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.TextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/default/colors/backcolor", clientAreaNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Forms.ChildTemplate.TextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.TextBackColor = Text2Color(valueNode.InnerText);
            }

            // The active fore and back colours are stored next to the normal text colours, in the
            // same colors element.
            valueNode = SelectOrCreateNode("/brand/layout/clientarea/default/colors/activeforecolor", clientAreaNode, string.Format("<activeforecolor>{0}</activeforecolor>", Color2Text(GarreLor.Forms.ChildTemplate.ActiveTextForeColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.ActiveTextForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/default/colors/activebackcolor", clientAreaNode, string.Format("<activebackcolor>{0}</activebackcolor>", Color2Text(GarreLor.Forms.ChildTemplate.ActiveTextBackColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.ActiveTextBackColor = Text2Color(valueNode.InnerText);
            }

            // The client area panel colours read here are also used for the title panel below.
            valueNode = SelectOrCreateNode("/brand/layout/clientarea/panel/colors/forecolor", clientAreaNode, string.Format("<forecolor>{0}</forecolor>", Color2Text(GarreLor.Forms.ChildTemplate.PanelForeColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.PanelForeColor = Text2Color(valueNode.InnerText);
            }

            valueNode = SelectOrCreateNode("/brand/layout/clientarea/panel/colors/backcolor", clientAreaNode, string.Format("<backcolor>{0}</backcolor>", Color2Text(GarreLor.Forms.ChildTemplate.PanelBackColor)));
            if (valueNode != null)
            {
                GarreLor.Forms.ChildTemplate.PanelBackColor = Text2Color(valueNode.InnerText);
            }

            //set colors for title panel
            GarreLor.Controls.DynamicTitle.PanelForeColor = GarreLor.Forms.ChildTemplate.PanelForeColor;
            // The title panel has no XML entry of its own. Its fore and back colours are copied
            // from the client area panel colours, so the client area panel must be read before
            // this point.
            GarreLor.Controls.DynamicTitle.PanelBackColor = GarreLor.Forms.ChildTemplate.PanelBackColor;

            // Once Load has succeeded, the result is true whether or not each setting was found.
            // Settings that could not be located keep their earlier values, and any nodes created
            // here stay only in memory until Save writes them.
            return true;
        }

        /// <summary>
        /// saves changed / new settings to the xml
        /// </summary>
        public static bool SaveSettings()
        {
            bool returnValue = false;

            // UpdateNode changes only a node that already exists at this path; it creates nothing.
            // Its result is overwritten on the next line, so the method reports only the outcome
            // of the save.
            returnValue = UpdateNode("/settings/log/level", ((int)LogManager.Level).ToString());            

            // Saves the whole shared document, so any nodes that ReadSettings created are written
            // to the file together with this change.
            returnValue = Save();

            return returnValue;
        }

        /// <summary>
        /// Internal method to select a node from xml
        /// </summary>
        private static XmlNode SelectOrCreateNode(string Node, XmlNode ParentNode, string DefaultValue)
        {
            XmlNode valueNode = null;

            // The path is an absolute XPath expression evaluated from the document root. When
            // several nodes match, SelectSingleNode returns the first one in document order.
            valueNode = xmlDocument.SelectSingleNode(Node);
            if (valueNode == null)
            {
                if (ParentNode == null)
                {
                    // Adding to the document's InnerXml serialises the whole document and parses
                    // it again. Every node object in the tree is then replaced by a new one.
                    xmlDocument.InnerXml += DefaultValue;
                }
                else
                {
                    // Setting InnerXml parses the parent's whole content again, so each existing
                    // child of ParentNode is replaced by a new node object. References to those
                    // children taken before this call no longer belong to the document.
                    ParentNode.InnerXml += DefaultValue;
                }

                // The same path is searched again, so the caller gets a node only when the
                // fragment was placed exactly where the path points. Otherwise the result is null.
                valueNode = xmlDocument.SelectSingleNode(Node);
            }

            return valueNode;
        }

        /// <summary>
        /// updates a single settings' node value.         
        /// </summary>
        /// <param name="Node">name of the node to be updated, i.e. /settings/codes/dismountserialnumber</param>
        /// <param name="Value">new value to be set</param>
        /// <returns>false if an error occurred</returns>
        private static bool UpdateNode(string Node, string Value)
        {
            bool returnValue = false;
            XmlNode xmlnode = null;

            // Only an existing node is changed; a path that does not match leaves the document as
            // it is and returns false.
            xmlnode = xmlDocument.SelectSingleNode(Node);
            if (xmlnode != null)
            {
                // Setting InnerText replaces all child content of the node with a single text
                // value, which is escaped as needed.
                xmlnode.InnerText = Value;
                returnValue = true;
            }

            return returnValue;
        }


        /// <summary>
        /// converts an input string to a color object
        /// Format of string can be of form "0;0;0" to identify a RGB set of values
        /// </summary>
        private static Color Text2Color(string color)
        {
            Color returnValue = Color.Black;

            // Text from Color2Text ends with a separator. For example, "255;128;0;" splits into
            // "255", "128", "0" and an empty fourth part, which is ignored.
            string[] parms = color.Split(';');
            if (parms.Length >= 3)
            {
                // int.Parse throws on text that is not a number, and Color.FromArgb throws for
                // values outside 0 to 255. Nothing here catches these exceptions, so they pass to
                // the caller, and properties already set in ReadSettings stay set.
                returnValue = Color.FromArgb(int.Parse(parms[0]), int.Parse(parms[1]), int.Parse(parms[2]));
            }

            return returnValue;
        }

        /// <summary>
        /// converts an the color to a text string
        /// </summary>
        private static string Color2Text(Color color)
        {
            string returnValue = "0;0;0";

            // Only the red, green and blue parts are written; alpha is dropped. For example, a
            // colour with R=10, G=20 and B=30 becomes "10;20;30;".
            returnValue = color.R.ToString() + ";" + color.G.ToString() + ";" + color.B.ToString() + ";";

            return returnValue;
        }

        /// <summary>
        /// converts a text definition of a font to a font instance
        /// </summary>
        private static Font Text2Font(string font)
        {
            // This is the result when the text has fewer than two parts, for example an empty
            // element.
            Font returnValue = SystemFonts.DefaultFont;

            // Text from Font2Text splits into four parts, with the last one empty. For example,
            // "family;9pt;regular+bold;" gives family, "9pt", "regular+bold" and "".
            string[] parms = font.Split(';');
            if (parms.Length >= 3)
            {
                // The "pt" suffix is removed before the size is converted. Convert.ToSingle uses
                // the current culture, which only matters for sizes written with a decimal
                // separator, because Font2Text writes whole numbers.
                returnValue = new Font(parms[0], Convert.ToSingle(parms[1].Replace("pt", "")), Text2FontStyle(parms[2]));
            }
            else if (parms.Length >= 2)
            {
                // With only a family and a size, the font is created with the regular style.
                returnValue = new Font(parms[0], Convert.ToSingle(parms[1].Replace("pt", "")), FontStyle.Regular);
            }

            return returnValue;
        }

        /// <summary>
        /// converts a font to a text string
        /// </summary>
        private static string Font2Text(Font font)
        {
            string returnValue = null;

            // The size is rounded to a whole number of points, and the string ends with a trailing
            // separator that Text2Font ignores. For example, a bold italic 10.5 point font gives
            // "family;10pt;regular+bold+italic;" or "family;11pt;..." depending on how the
            // midpoint is rounded.
            returnValue = font.Name + ";" + font.Size.ToString("0") + "pt;" + FontStyle2Text(font.Style) + ";";

            return returnValue;
        }

        /// <summary>
        /// converts a text font style definition to a font style instance
        /// </summary>
        private static FontStyle Text2FontStyle(string fontStyle)
        {
            FontStyle returnValue = FontStyle.Regular;

            // The style tokens are joined with '+'. An empty string gives a single empty token,
            // which falls through to the default case and leaves the style as Regular.
            string[] parms = fontStyle.Split('+');
            foreach (string item in parms)
            {
                // Tokens are compared in lower case, so "Bold" and "BOLD" are both accepted.
                // Unknown tokens are ignored.
                switch (item.ToLower())
                {
                    case "regular":
                        // Regular has the value zero, so adding it with OR changes nothing; the
                        // result is Regular only when no other flag is present.
                        returnValue |= FontStyle.Regular;
                        break;
                    case "bold":
                        // The flags add up. For example, "regular+bold+underline" gives Bold |
                        // Underline.
                        returnValue |= FontStyle.Bold;
                        break;
                    case "italic":
                        returnValue |= FontStyle.Italic;
                        break;
                    case "strikeout":
                        returnValue |= FontStyle.Strikeout;
                        break;
                    case "underline":
                        returnValue |= FontStyle.Underline;
                        break;
                    default:
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// converts a FontStyle to a text string definition
        /// </summary>
        private static string FontStyle2Text(FontStyle fontStyle)
        {
            string returnValue = null;

            // The text always starts with "regular", even when other flags follow, and
            // Text2FontStyle ignores that token when reading.
            returnValue += "regular" + "+";

            // Each flag is tested separately and in a fixed order: bold, italic, strikeout,
            // underline. A combined style therefore always gives the same text, whatever order the
            // flags were set in.
            if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
            {
                returnValue += "bold" + "+";
            }
            if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
            {
                returnValue += "italic" + "+";
            }
            if ((fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
            {
                returnValue += "strikeout" + "+";
            }
            if ((fontStyle & FontStyle.Underline) == FontStyle.Underline)
            {
                returnValue += "underline" + "+";
            }

            // Removes the trailing '+'. For example, Bold | Italic becomes "regular+bold+italic",
            // and a plain style gives "regular". Because the text always starts with "regular", it
            // is never null here.
            if (returnValue != null && returnValue.EndsWith("+")) returnValue = returnValue.Remove(returnValue.Length - 1, 1);

            return returnValue;
        }

    }

    #endregion
}
