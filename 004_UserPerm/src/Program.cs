/*
 * Grants or revokes write access to one local-machine registry key for the named accounts. Main
 * reads the command line: a help switch prints usage, a leading /u or -u turns adding into
 * removing, and each remaining argument goes to SetPermission, with the Users group used when no
 * account is given. The first exception ends the run, so later accounts are skipped, and its
 * message goes to the Application event log.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace UserPerm
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                int skip = 0;
                bool setPermission = true;

                // Only the first two characters are checked, so "-help" or "/Hx" also print usage,
                // while a one-character argument never does.
                if (args.Length > 0 && args[0].Length > 1)
                    if (args[0][0] == '-' || args[0][0] == '/')
                        if (args[0][1] == '?' || args[0][1] == 'h' || args[0][1] == 'H')
                        {
                            Console.WriteLine("Usage: UserPerm [/u] [<account>[ ...]]");
                            Console.WriteLine("       account    username | groupname");
                            Console.WriteLine("       default account    local Users group");
                            return;
                        }

                if (args.Length > 0)
                    if(args[0].ToLower() == "-u" || args[0].ToLower() == "/u")
                    {
                        setPermission = false;
                        skip = 1;
                    }

                // skip is 1 only after /u, so "/u" alone gives Length 1 == skip and the Users
                // group has its rule removed.
                if (args.Length == skip)
                    SetPermission("Users", setPermission);
                else
                    for (int counter = skip; counter < args.Length; counter += 1)
                        SetPermission(args[counter], setPermission);
            }
            catch (Exception ex)
            {
                EventLog errorLog = new EventLog("Application");
                errorLog.Source = "UserPerm";
                errorLog.WriteEntry("SetPermission error: " + ex.Message);
            }
        }

        static void SetPermission(string user, bool set)
        {
            // The key is opened with the rights to read and change its ACL, and the rule is added to
            // or removed from the ACL it already has. If the key is absent, OpenSubKey returns null
            // and the next line throws, which Main logs.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\InfoPath\SolutionsCatalog",
                RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ReadPermissions | RegistryRights.ChangePermissions);
            RegistrySecurity security = key.GetAccessControl();

            // Both branches use this same rule, so a /u run looks for the rights, inheritance and
            // allow type that an adding run set.
            RegistryAccessRule rule = new RegistryAccessRule(user, RegistryRights.WriteKey,
            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow);

            if (set) 
                security.AddAccessRule(rule); 
            else security.RemoveAccessRule(rule);

            // The edited ACL has no effect until written back here, and Close is not reached if
            // this call throws.
            key.SetAccessControl(security);
            key.Close();
        }
    }
}
