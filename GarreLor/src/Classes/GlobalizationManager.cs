/*
 * Looks up localized UI strings in one embedded resource set, using the culture named in the user
 * settings, and lists the six languages the interface offers, each with a flag image. The static
 * constructor captures the thread's UI culture and the settings culture and builds the
 * ResourceManager before any member runs. ChangeCulture re-reads the setting, so later GetString
 * calls use the new culture. GetString turns absent keys into a marker and expands escaped line
 * breaks and numbered placeholders.
 */
using System;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace GarreLor.Classes
{
  public class GlobalizationManager
  {

    public class Language
    {

      public int LCID;
      public string Name;
      public string Description;
      public Bitmap Flag;

      /// <summary>
      /// An unknown or malformed culture name makes the CultureInfo constructor throw, so the entry
      /// falls back to en-GB rather than failing the static array that builds it.
      /// </summary>
      public Language(string Name, Bitmap Flag)
      {
        
        // get Culture Info regarding the language
        CultureInfo cultureInfo = null;
        try
        {
          cultureInfo = new CultureInfo(Name);
        }
        catch
        {
          cultureInfo = new CultureInfo("en-GB");
        }
        // store info
        this.LCID = cultureInfo.LCID;
        this.Name = cultureInfo.Name;
        this.Description = cultureInfo.DisplayName;
        this.Flag = Flag;

      }

    }

    public static string NotAvailable = "N/A";
    public static string MissingTranslation = "[Missing translation]";
    
    public static Language[] SupportedLanguages = new Language[]
                                                   {
                                                    new Language("it-IT", Properties.Resources.flag_it_IT),
                                                    new Language("en-GB", Properties.Resources.flag_en_GB),
                                                    new Language("es-ES", Properties.Resources.flag_es_ES),
                                                    new Language("ro-RO", Properties.Resources.flag_ro_RO),
                                                    new Language("fr-FR", Properties.Resources.flag_fr_FR),
                                                    new Language("de-DE", Properties.Resources.flag_de_DE)
                                                   };

    private static ResourceManager resourceManager = null;

    private static CultureInfo systemCultureInfo = null;
    private static CultureInfo applicationCultureInfo = null;
    private static CultureInfo englishCultureInfo = null;

    static GlobalizationManager()
    {

      // get resource path
      string[] nameSpace = typeof(GlobalizationManager).Namespace.Split(new char[] { '.' });
      // The namespace GarreLor.Classes splits to GarreLor, so the base name becomes
      // GarreLor.globalization. followed by the executing assembly's name, and the embedded
      // resources must carry that name for any lookup to succeed.
      string resourcePath = nameSpace[0];
      string resourceName = Assembly.GetExecutingAssembly().GetName().Name;

      // get current system Culture
      systemCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

      // load Culture according to the user preferences
      applicationCultureInfo = new CultureInfo(SettingsManager.UserSettings.Culture);

      // assign english Culture
      englishCultureInfo = new CultureInfo("en-GB");

      // create resources manager
      resourceManager = new ResourceManager(string.Format("{0}.globalization.{1}", resourcePath, resourceName), Assembly.GetExecutingAssembly());
      
    }

    ~GlobalizationManager()
    {
      resourceManager = null;
      systemCultureInfo = null;
      applicationCultureInfo = null;
    }

    public static void ChangeCulture()
    {
      // There is no fallback here: an unrecognised name in the settings makes the CultureInfo
      // constructor throw, and the previous culture stays in effect.
      applicationCultureInfo = new CultureInfo(SettingsManager.UserSettings.Culture);
    }

    public static string GetString(string resourceName)
    {
      return GetString(resourceName, null);
    }

    public static string GetString(string resourceName, params string[] parameters)
    {

      string result = null;
      try
      {

        // get resource value
        result = resourceManager.GetString(resourceName, applicationCultureInfo);
        
        // Null means neither the requested culture nor its fallback cultures define the key; the
        // marker text then passes through the replacements below unchanged.
        if (result == null)
        {
          result = MissingTranslation;
        }

        // eventually replace special characters
        result = result.Replace(@"\n", "\n");
        result = result.Replace(@"\r", "\r");

        // if required populate parameter placeholders
        if (parameters != null)
        {

          int index = 0;
          foreach (string parameter in parameters)
          {
            // This is plain text replacement, not string.Format, so stray braces are harmless and
            // placeholders without a matching parameter stay in the text. Example: "Step {0} of
            // {1}" with "2" and "5" gives "Step 2 of 5", and with only "2" it gives "Step 2 of
            // {1}".
            result = result.Replace("{" + index.ToString() + "}", parameter);
            index++;
          }

        }

      }
      catch
      {

        // Any exception, such as no resources found for the base name, reaches the caller only as
        // the marker text.
        result = MissingTranslation;

      }

      // return result
      return result;

    }

    ////////////////////////////
    // BEGIN STATIC PROERTIES //
    //////////////////////////

    public static CultureInfo SystemCultureInfo
    {
      get
      {
        return systemCultureInfo;
      }
    }

    public static CultureInfo ApplicationCultureInfo
    {
      get
      {
        return applicationCultureInfo;
      }
    }

    public static CultureInfo EnglishCultureInfo
    {
      get
      {
        return englishCultureInfo;
      }
    }


  }

}
