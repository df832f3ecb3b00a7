using System;
using System.IO;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// The OS base directories an app keeps its files under; the app's own folder is made inside
    /// each, named after the company.
    /// </summary>
    public class DirOptions
    {
        /// <summary>Base directory for the user's files; the OS's local app data when unset.</summary>
        public string User { get; set; }

        /// <summary>Base directory for temporary files; the OS's temp directory when unset.</summary>
        public string Tmp { get; set; }

        public ApplicationStorage ToZApplicationDirectories(string company)
        {
            var user = string.IsNullOrEmpty(User)
                ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                : User;
            var tmp = string.IsNullOrEmpty(Tmp) ? Path.GetTempPath() : Tmp;
            return new ApplicationStorage(company, Path.Combine(user, company), null, Path.Combine(tmp, company));
        }
    }
}
