using System.Runtime.InteropServices;
using System.Text;

namespace Drararel.Framework.Configuracao
{
    /// <summary>
    /// Thin wrapper over the Win32 profile-string functions, so it works only on Windows.
    /// </summary>
    public class IniFile
    {

        public string path; 

        public IniFile(string INIPath)
        {
            // Use a full path, because the profile functions look up a bare file name in the
            // Windows directory.
            path = INIPath;
        }

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // A null Value deletes the key.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        public string IniReadValue(string Section, string Key)
        {
            // Values longer than 254 characters come back truncated, and a missing key or section
            // yields "".
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }

    }

}
