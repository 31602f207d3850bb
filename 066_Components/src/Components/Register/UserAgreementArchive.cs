/*
 * Keeps the registration agreement text and its version number. Both are loaded once when Instance
 * is first read and written back to two text files whenever they are set. RegisterComm reads
 * Vesion to decide on a download and sets both after a download succeeds.
 */
namespace Components.Register
{
    using GameBase;
    using GameBase.EngineImport;
    using System;
    using UnityEngine;

    public class UserAgreementArchive
    {
        private const string csVesionFileName = "registration-agreement-version.txt";
        private const string csAgreementFileName = "registration-agreement.txt";
        private int m_Version;
        private string m_Agreement;
        private static UserAgreementArchive m_archive;

        private UserAgreementArchive()
        {
            this.m_Version = 1;
            this.m_Agreement = "";
            string versionText = "1";
            string outError = "";
            if (!TextFile.readFile(UnityImport.getValidFileName("registration-agreement-version.txt"), out versionText, out outError))
            {
                TextLog.writeLine(TLogType.ltError, outError);
            }
            // A version text that does not parse leaves m_Version at 0, not 1, because TryParse
            // sets its out value on failure; a file holding 3 gives 3.
            int.TryParse(versionText, out this.m_Version);
            if (!TextFile.readFile(UnityImport.getValidFileName("registration-agreement.txt"), out this.m_Agreement, out outError))
            {
                TextLog.writeLine(TLogType.ltError, outError);
                // If no saved agreement can be read, the copy bundled as a Resources text asset is
                // used instead.
                this.m_Agreement = this.ReadDefaultArgreem();
            }
        }

        private string ReadDefaultArgreem()
        {
            // Resources.Load takes a path without an extension, so the name is cut at its last dot
            // to registration-agreement. Unused assets are unloaded once the text has been copied.
            string rResult = Resources.Load<TextAsset>("registration-agreement.txt".Substring(0, "registration-agreement.txt".LastIndexOf('.'))).text;
            Resources.UnloadUnusedAssets();
            return rResult;
        }

        public static UserAgreementArchive Instance
        {
            get
            {
                if (m_archive == null)
                {
                    m_archive = new UserAgreementArchive();
                }
                return m_archive;
            }
        }

        public string Agreement
        {
            get
            {
                return this.m_Agreement;
            }
            set
            {
                this.m_Agreement = value;
                string outError = "";
                if (!TextFile.writeFile(UnityImport.getValidFileName("registration-agreement.txt"), this.m_Agreement, false, out outError))
                {
                    TextLog.writeLine(TLogType.ltError, outError);
                }
            }
        }

        public int Vesion
        {
            get
            {
                return this.m_Version;
            }
            set
            {
                // The file is rewritten only when the number changes, while Agreement rewrites its
                // file on every set.
                if (this.m_Version != value)
                {
                    this.m_Version = value;
                    string outError = "";
                    if (!TextFile.writeFile(UnityImport.getValidFileName("registration-agreement-version.txt"), this.m_Version.ToString(), false, out outError))
                    {
                        TextLog.writeLine(TLogType.ltError, outError);
                    }
                }
            }
        }
    }
}
