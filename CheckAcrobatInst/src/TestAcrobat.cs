/*
 * Detects an installed Acrobat Reader by trying to create COM objects from a series of ProgIDs,
 * and reports the first success as a version string through the ref parameter. TestAcroInstalled
 * drives the probes, and COMCreateObject turns each ProgID into an instance or null.
 */
using System;

namespace CheckAcrobatInst
{
    class TestAcrobat
    {
        private LogTrace logTrace;

        public TestAcrobat(LogTrace _logTrace)
        {
            logTrace = _logTrace;
        }

        public bool TestAcroInstalled(ref string version)
        {
            bool installed = false;
            // version stays "0.0" when no ProgID yields an object.
            version = "0.0";
            object oAcroAXDoc = null;

            // Tries "PDF.PdfCtrl.2" through "PDF.PdfCtrl.9" in order; a hit on 5 reports "5.0".
            for (int ver = 2; ver < 10; ver++)
            {
                try
                {
                    oAcroAXDoc = COMCreateObject("PDF.PdfCtrl." + ver);
                    if (oAcroAXDoc != null)
                    {
                        installed = true;
                        version = ver.ToString() + ".0";
                        return installed;
                    }
                }
                catch
                {
                    return false;
                }
            }

            // The remaining two ProgIDs carry fixed version labels: "PDF.PdfCtrl.1" reports "4.0"
            // and "AcroPDF.PDF.1" reports "7.0".
            try
            {
                oAcroAXDoc = COMCreateObject("PDF.PdfCtrl.1");
                if (oAcroAXDoc != null)
                {
                    installed = true;
                    version = "4.0";
                    return installed;
                }
            }
            catch
            {
                return false;
            }

            try
            {
                oAcroAXDoc = COMCreateObject("AcroPDF.PDF.1");
                if (oAcroAXDoc != null)
                {
                    installed = true;
                    version = "7.0";
                    return installed;
                }
            }
            catch
            {
                return false;
            }

            return installed;
        }

        public object COMCreateObject(string sProgID)
        {
            try
            {
                // An unregistered ProgID gives a null type and so a null result; creation failures
                // are also turned into null.
                Type tAcrobatCOMobj = Type.GetTypeFromProgID(sProgID);
                if (tAcrobatCOMobj != null)
                    return Activator.CreateInstance(tAcrobatCOMobj);
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
