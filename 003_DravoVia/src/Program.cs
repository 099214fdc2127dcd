/*
 * Either installs the packaged application on a server or builds that package, depending on the
 * first command-line argument. Mode 3 asks for database, address and folder details, copies files,
 * runs the packaged database scripts, rewrites the copied configs, runs the service install batch,
 * creates an IIS pool and site and rehashes user passwords. Any other mode reads a listing file,
 * copies the listed items into a working folder while blanking machine-specific settings, in mode
 * 0 also exports schema, seed rows and stored procedures, then zips and deletes that folder.
 * ConsoleLog buffers output that ConsoleOut writes to a log file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.Entity;
using Rework;
using Newtonsoft.Json;
using FootfallCounter_ServerDatabaseBackup;
using TormeTo.Models;

namespace DravoVia
{
    /// <summary>
    /// All state lives in static fields shared by Main and the helpers: the root path taken from
    /// the executable location, the console log buffer, the two file counters behind the copy
    /// progress bar, and the mode and platform parsed from the arguments. Static field initializers
    /// run in the order written, so fields used by GetModuleConfig and ReadConfigFile during type
    /// initialization must stay above the fields that call them.
    /// </summary>
    class Program
    {
        //versioning
        static string ProjectName = "DraleRa-InstallationShield";
        /// <summary>
        /// Used by the parameterless LogWriter overload, so the status logs of GetModuleConfig land
        /// in the executable's own folder. Main declares a local with the same name and value,
        /// which hides this field inside Main.
        /// </summary>
        static string ProjectRootDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Position of the first "RccpBackup" segment in the executable path, or -1 when the
        /// program runs from somewhere else; both the root path and the database connection string
        /// below branch on it.
        /// </summary>
        static int indexOfRccpBackup = ProjectRootDir.IndexOf("RccpBackup");
        /// <summary>
        /// Everything before "RccpBackup" becomes the source root. Example: an executable in
        /// "C:\Src\RccpBackup\Tools\bin\" gives "C:\Src\". With no such segment the root is an
        /// empty string, so every path built on it becomes relative to the current working
        /// directory.
        /// </summary>
        static string RCCPPATH = indexOfRccpBackup == -1 ? "" : ProjectRootDir.Substring(0, indexOfRccpBackup);
        /// <summary>
        /// Grows by one line per ConsoleLog call and is written out as a whole by ConsoleOut, so it
        /// holds the full run, including the masked connection strings logged during the login
        /// test.
        /// </summary>
        static string ConsoleOutput = "";
        /// <summary>
        /// Divisor of the progress percentage in DirectoryCopy, so it has to hold a nonzero file
        /// count before that method runs; Main sets it from a recursive file count of the source
        /// folder.
        /// </summary>
        static int TotalFileCount = 0;
        static string MachinePlatform = "";
        /// <summary>
        /// Every value other than 3 takes the packaging branch of Main, and inside it 0 and 1
        /// choose between the build-output and source-folder layouts.
        /// </summary>
        static int CompilationMode = 0; //0 = normal, 1 = migration, 3 = install
        /// <summary>
        /// Only set in mode 1, from the second argument, and used solely as the suffix of the zip
        /// file name, so an empty value yields "Installer-.ZIP".
        /// </summary>
        static string MigrationCompilationDateTime = "";

        /// <summary>
        /// Root Web.config of the source tree, read during type initialization so that the
        /// connection string below is available before Main starts.
        /// </summary>
        static string LocalFFCCPWebConfigPath = RCCPPATH + "Web.config";
        /// <summary>
        /// ReadConfigFile turns a load failure into null instead of throwing, which keeps the type
        /// usable when the config cannot be read.
        /// </summary>
        static System.Configuration.Configuration FFCCPWebConfig = ReadConfigFile(LocalFFCCPWebConfigPath);

        /// <summary>
        /// Only dereferenced when the executable sits below a "RccpBackup" folder; the
        /// "DefaultConnection" entry must then exist. The mode-0 schema and stored-procedure export
        /// is the one user of this value.
        /// </summary>
        static string DBConnectionString = indexOfRccpBackup == -1 ? "" : FFCCPWebConfig.ConnectionStrings.ConnectionStrings["DefaultConnection"].ConnectionString;
        /// <summary>
        /// The default string is enabled, start seconds, repeat seconds and value separated by
        /// bars; its fourth field, 300, becomes Value and so the SQL command timeout in seconds
        /// when the JSON file has no entry. This runs during type initialization and therefore also
        /// creates or updates that JSON file and writes status logs before Main begins.
        /// </summary>
        static int SQLCommandTimeout = Convert.ToInt32(GetModuleConfig("SQLCommandTimeout", "true|0|0|300").Value);
        //size suffixes
        public static readonly string[] SizeSuffixes =
        { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
        /// <summary>
        /// Counts files copied by all recursive DirectoryCopy calls together and is never reset, so
        /// the progress bar covers exactly one top-level copy per run.
        /// </summary>
        static int CopiedFileCount = 0;

        /// <summary>
        /// One listening or connected endpoint parsed from a netstat row; IsPortAvailable only
        /// reads port_number, the rest feeds the display name.
        /// </summary>
        public class Port
        {
            /// <summary>
            /// Composed on every read. Example: process "svc", protocol "TCPv4" and port "8873"
            /// give "svc (TCPv4 port 8873)".
            /// </summary>
            public string name
            {
                get { return string.Format("{0} ({1} port {2})", process_name, protocol, port_number); }
                // Writes are discarded, so the name always reflects the other three properties.
                set { }
            }
            /// <summary>
            /// Kept as text exactly as cut from the local address after its first colon;
            /// IsPortAvailable filters empty values and converts the rest to integers.
            /// </summary>
            public string port_number { get; set; }
            public string process_name { get; set; }
            public string protocol { get; set; }
        }

        /// <summary>
        /// The folder picker used later is a Windows Forms dialog, which needs the thread to be in
        /// a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // These locals carry the same values as the static fields; everything below in Main,
            // including the log path passed to ConsoleOut, uses the locals.
            string ProjectRootDir = AppDomain.CurrentDomain.BaseDirectory;
            int indexOfRccpBackup = ProjectRootDir.IndexOf("RccpBackup");
            string RCCPPATH = indexOfRccpBackup == -1 ? "" : ProjectRootDir.Substring(0, indexOfRccpBackup);

            DateTime dt = DateTime.UtcNow;
            // Year, month, day, an underscore, then hour on the 12-hour clock, minutes and
            // seconds, taken from UTC; this stamp only names the log file.
            string backupDateTime = dt.ToString("yyyyMMdd_hhmmss");
            // Packaging working folder: it is filled, zipped as a whole and deleted at the end,
            // and the outer catch deletes it too when packaging fails.
            string rccpInstallers = RCCPPATH + "RccpBackup\\InstallationShield-Working\\";

            // Application files go under this subfolder, which the installer later finds again by
            // swapping its own "x86\" folder for "FFCCPInstallerFile\".
            string installerWorkingPath = rccpInstallers + "FFCCPInstallerFile\\";

            try
            {       
                for (int i = 0; i < args.Length; i++)
                {
                    // The mode comes from the first argument, with an empty argument meaning 0; a
                    // non-numeric value throws FormatException, which the outer catch reports. The
                    // second argument means a platform only in mode 3 and a zip name suffix only
                    // in mode 1. Example: "3 x86" gives mode 3 and platform "x86"; "1 tag" gives
                    // mode 1 and an archive named "Installer-tag.ZIP".
                    CompilationMode = string.IsNullOrEmpty(args[0]) ? 0 : Convert.ToInt32(args[0]);
                    MachinePlatform = args.Length > 1 && CompilationMode == 3 ? args[1] : "";
                    MigrationCompilationDateTime = args.Length > 1 && CompilationMode == 1 ? args[1] : "";
                }

                // Mode 3 is what the generated Setup.bat launches, either as "3 x86" from the x86
                // folder or as plain "3" from the package root.
                if (CompilationMode == 3)
                {
                    Console.Write("   _____            _             _   _____                 _ \n  / ____|          | |           | | |  __ \\               | |\n | |     ___  _ __ | |_ _ __ ___ | | | |__) __ _ _ __   ___| |\n | |    / _ \\| \'_ \\| __| \'__/ _ \\| | |  ___/ _` | \'_ \\ / _ | |\n | |___| (_) | | | | |_| | | (_) | | | |  | (_| | | | |  __| |\n  \\_____\\___/|_| |_|\\__|_|  \\___/|_| |_|   \\__,_|_| |_|\\___|_|\n  _____           _        _ _                                \n |_   _|         | |      | | |                               \n   | |  _ __  ___| |_ __ _| | | ___ _ __                      \n   | | | \'_ \\/ __| __/ _` | | |/ _ | \'__|                     \n  _| |_| | | \\__ | || (_| | | |  __| |                        \n |_____|_| |_|___/\\__\\__,_|_|_|\\___|_|                        \n\n");
                    string sourceFolder = "";
                    string databaseFolder = "";
                    

                    try
                    {
                        // Both folders are derived from the executable folder by swapping its
                        // "x86\" segment. Example: "D:\Pkg\x86\" gives
                        // "D:\Pkg\FFCCPInstallerFile\" and "D:\Pkg\Database\". A path without that
                        // segment is left unchanged.
                        sourceFolder = ProjectRootDir.Replace("x86\\", "FFCCPInstallerFile\\");
                        databaseFolder = ProjectRootDir.Replace("x86\\", "Database\\");
                    }
                    catch
                    {
                        sourceFolder = ProjectRootDir.Replace("x86\\", "FFCCPInstallerFile\\");
                        databaseFolder = ProjectRootDir.Replace("x86\\", "Database\\");
                    }
                    // Dropping "Debug\" lets the same derivation resolve from a debug build
                    // folder.
                    if (sourceFolder.Contains("Debug\\"))
                    {
                        sourceFolder = sourceFolder.Replace("Debug\\", "");
                    }
                    if (databaseFolder.Contains("Debug\\"))
                    {
                        databaseFolder = databaseFolder.Replace("Debug\\", "");
                    }
                    // The mode-1 Setup.bat starts the installer from the package root with no
                    // platform, where the path has no "x86\" to swap, so the application folder is
                    // appended instead: "D:\Pkg\" becomes "D:\Pkg\FFCCPInstallerFile\".
                    if (CompilationMode == 3 && MachinePlatform == "")
                    {
                        sourceFolder += "FFCCPInstallerFile\\";
                    }

                    // Without an application folder the run only restores the database: the IIS
                    // checks, address and folder prompts, file copy, config rewriting, service
                    // batch and IIS site are all skipped, while the login test, database scripts,
                    // server row and password rehash still run.
                    bool DBRestoreOnly = (Directory.Exists(sourceFolder) ? false : true);
                    if(DBRestoreOnly)
                    {
                        ConsoleLog("Database restore only");
                    }

                    // An empty platform is what the verification-file extraction, the
                    // restore-script choice and the company picker test for.
                    if(MachinePlatform == "")
                    {
                        ConsoleLog("Initiate FensaTix Server Migration...");
                    }
                    // IIS only matters when files are going to be installed, so a database-only
                    // run skips every check in this block.
                    if (!DBRestoreOnly)
                    {
                        //IIS check & service availability test
                        ServiceController sc = new ServiceController("W3SVC");

                        // Registry.GetValue gives the supplied default, here null, both when the
                        // key is absent and when the value is absent, so either case counts as IIS
                        // not installed and ends the program after Enter.
                        if (Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\InetStp", "VersionString", null) == null)
                        {
                            ConsoleLog("IIS is not installed/enabled. Installation aborted. \n" +
                                            "Press [Enter] to exit installation");
                            Console.ReadLine();
                            Environment.Exit(0);
                        }

                        // A stopped or stopping web service is started before the version check;
                        // the code issues Start and moves on without waiting for a new status.
                        if (sc.Status.Equals(ServiceControllerStatus.Stopped) || sc.Status.Equals(ServiceControllerStatus.StopPending))
                        {
                            Console.WriteLine("Starting IIS service...");
                            sc.Start();
                        }
                        // GetIISVersion reads the MajorVersion value of the web service parameters
                        // key; anything below 6 ends the program after Enter.
                        if (GetIISVersion() < 6)
                        {
                            ConsoleLog("IIS version incompatible. Installation aborted.");
                            ConsoleLog("Please install IIS with version larger or equal to 6 \n" +
                                            "Press [Enter] to exit installation");
                            Console.ReadLine();
                            Environment.Exit(0);
                        }

                    }
                    //Database login verification
                    ConsoleLog("\n=== Database Connection Test ===");
                    ConsoleLog("Please select data source: [ 0 = local server | 1 = remote server ]");
                    String[] Acceptable = { "0", "1" };
                    // GetInput with a non-empty list and Nullable false repeats the prompt until
                    // exactly "0" or "1" is typed, so one of the two branches below always sets
                    // the data source.
                    String DSmodeInput = GetInput("Data source mode (default '0'): ", Acceptable, false);    //store the DS mode as string name
                    string dataSource = "";
                    //select mode state
                    if(DSmodeInput == "0")
                    {
                        // The machine name serves as the data source for a local server, which
                        // resolves to its default SQL Server instance.
                        dataSource = Environment.MachineName;
                    }
                    else if (DSmodeInput == "1")
                    {
                        // An empty acceptable list makes GetInput take any non-empty text, so the
                        // address is passed on unchecked.
                        Acceptable = new string[] { };
                        dataSource = GetInput("Please provide data source address: ", Acceptable, false);
                    }
                    ConsoleLog("Please select database authentication mode: [ 0 = Windows Authentication | 1 = SQL Server Authentication ]");
                    Acceptable = new string[] { "0", "1" };
                    string DAmodeInput = GetInput("Database authentication mode (default '0'): ", Acceptable, false);
                    string hostConnStr = "";
                    string DBConnString = "";
                    //Windows Authentication connection details
                    if (DAmodeInput == "0")
                    {
                        // Both authentication variants point at master because the application
                        // database does not exist yet; it is created further down with CREATE
                        // DATABASE on this same connection.
                        hostConnStr = "Integrated Security=SSPI;" +
                          "database=master;";
                    }
                    //SQL Authentication connection details
                    else if (DAmodeInput == "1")
                    {
                        Acceptable = new string[] { };
                        hostConnStr = "User ID=" + GetInput("Please provide database login user name: ", Acceptable, false) + ";";
                        // The password prompt passes Nullable true, so an empty password is
                        // accepted and produces "Password=;".
                        hostConnStr += "Password=" + GetInput("Please provide database login password: ", Acceptable, true) + ";";
                        hostConnStr += "database=master;";
                    }
                    //set value so that the script can validate connection string
                    DBConnString = hostConnStr;
                    bool databaseLogin = false;
                    string sqlConnection = "Data Source=" + dataSource + ";" + DBConnString;
                    // Only a placeholder: the loop below builds a fresh connection from the
                    // current inputs on each attempt.
                    SqlConnection con = new SqlConnection(sqlConnection);
                    //do while loop for retry on database login test, based on response from above input which DS and mode to use
                    do
                    {
                        // Repeats until Open succeeds. On failure, Windows authentication asks for
                        // a new data source, while SQL authentication asks for a new user name and
                        // password but keeps the data source; there is no exit from this loop
                        // other than ending the process.
                        try
                        {
                            ConsoleLog("Attempting to login to database...");
                            sqlConnection = "Data Source=" + dataSource + ";" + DBConnString;
                            // The password is replaced with asterisks in a parsed copy before
                            // logging, so neither the console nor the log file written by
                            // ConsoleOut contains it; the real string stays in sqlConnection.
                            SqlConnectionStringBuilder logConnBuilder = new SqlConnectionStringBuilder(sqlConnection);
                            if (!string.IsNullOrEmpty(logConnBuilder.Password))
                            {
                                logConnBuilder.Password = "*****";
                            }
                            ConsoleLog("Connection string: " + logConnBuilder.ConnectionString);

                            con = new SqlConnection(sqlConnection);
                            // This connection stays open on master and is reused for CREATE
                            // DATABASE, the schema script and the stored procedures, then closed
                            // after the procedures.
                            con.Open();
                            databaseLogin = true;
                            ConsoleLog("Successfully logged into database");
                        }
                        catch (Exception Ex)
                        {
                            Acceptable = new string[] { };
                            Console.WriteLine("Failed to connect to database, message:" + Ex.Message);
                            if (DAmodeInput == "0")
                            {
                                dataSource = GetInput("Please provide data source name: ", Acceptable, false);
                            }
                            else if (DAmodeInput == "1")
                            {
                                hostConnStr = "User ID=" + GetInput("Please provide database login user name: ", Acceptable, false) + ";";
                                hostConnStr += "Password=" + GetInput("Please provide database login password: ", Acceptable, true) + ";";
                                hostConnStr += "database=master;";
                                DBConnString = hostConnStr;
                            }
                        }
                    } while (databaseLogin == false);

                    string filesDirectory = "";
                    string host_URL = "";
                    if (!DBRestoreOnly)
                    {
                        //Host URL/IP address & port selection, test for availability, retry if needed
                        ConsoleLog("\n=== FensaTix Server Software URL Setup ===");
                        string confirmation = "";
                        bool portDoesntExists = false;
                        // Repeats until the port is free and the address is confirmed with "y"; a
                        // busy port skips the confirmation and asks again.
                        do
                        {
                            ConsoleLog("Please provide server software URL/IP address & port number, if not, this server IP address will be used as server software URL.\n" +
                            "Example: 192.168.2.100:8873 or 192.168.2.100\n" +
                        "If you're not sure what's the server IP address, you may run command prompt and type 'ipconfig' and take the IPv4 address\n" +
                        "Or press [Enter] to let the installation shield to auto-retrieve it for you\n" +
                        "Kindly refer to https://en.wikipedia.org/wiki/List_of_TCP_and_UDP_port_numbers for a list of TCP and UDP port numbers that's being used commonly by other software.\n" +
                        "You may use port number 8873 for FensaTix Control Panel to avoid port conflict with other software installed in this machine (if any)");
                            Acceptable = new string[] { };
                            Console.Write("Server Software address URL/IP address: http://");
                            host_URL = Console.ReadLine();
                            // An empty entry makes the code look up this machine's addresses and
                            // keep IPv4 ones; each match overwrites the previous, so the last IPv4
                            // address listed wins. With none found the address stays empty and the
                            // confirmation shows only ":8873".
                            if (host_URL == "")
                            {
                                //code copied from http://stackoverflow.com/questions/7012550/find-local-ip-address
                                ConsoleLog("No server URL/IP address is provided, auto-searching for server IP address...");
                                foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                                {
                                    IPAddress dummy;
                                    if (IPAddress.TryParse(ip.ToString(), out dummy) &&
                                       dummy.AddressFamily == AddressFamily.InterNetwork)
                                    {
                                        host_URL = ip.ToString();
                                    }
                                }
                            }
                            int portNumber = 8873;
                            // The port is the text after the first colon. Example: "myhost:9000"
                            // gives 9000, while "myhost" keeps 8873. Non-numeric text after the
                            // colon throws FormatException, which ends the run through the outer
                            // catch.
                            if (host_URL.Contains(":"))
                            {
                                portNumber = Convert.ToInt32(host_URL.Split(':')[1]);
                            }
                            else
                            {
                                ConsoleLog("Address URL/IP address contains no port number, port 8873 will be used by default.");
                            }

                            // True means no netstat row, on any protocol or local address, uses
                            // this port number.
                            portDoesntExists = IsPortAvailable(portNumber);

                            if (portDoesntExists == false)
                            {
                                ConsoleLog("Port number: " + portNumber.ToString() + " is in used. Please use another port number.");
                            }
                            else
                            {
                                ConsoleLog("Port number available.");
                            }
                            if (portDoesntExists != false)
                            {
                                Acceptable = new string[] { "y", "n" };
                                // The default port is appended only when none was typed, so the
                                // stored value always has a port: "myhost" becomes "myhost:8873".
                                host_URL = host_URL.Contains(":") ? host_URL : host_URL + ":" + portNumber.ToString();
                                confirmation = GetInput("http://" + host_URL + " will be used as server software URL\n" +
                                "Confirm? (y/n): ", Acceptable, false);
                            }
                        } while (confirmation != "y" || portDoesntExists == false);
                        // The scheme is added once here; the IIS binding later strips it again to
                        // get address and port.
                        host_URL = "http://" + host_URL;

                        //Directory selection
                        ConsoleLog("\n=== FensaTix Server Software Directory Setup ===");
                        string installDir = "";
                        // SizeSuffix shows this as "350 GB" with zero decimals, since 375809638400
                        // divided by 1024 three times is exactly 350.
                        Int64 minimumFreeSpace = 375809638400;
                        //1GB = 1,073,741,824 Bytes
                        do
                        {
                            ConsoleLog("Please select installation folder: ");
                            FolderBrowserDialog fbd = new FolderBrowserDialog();
                            string diskSpaceWarning = "";
                            // The dialog reopens until a folder is chosen. With enough free space
                            // the folder is taken directly; with too little the warning is shown,
                            // Enter is awaited and the folder is still taken; a cancel with
                            // nothing chosen asks whether to go on, and "n" ends the program.
                            do
                            {
                                fbd = new FolderBrowserDialog();
                                if (fbd.ShowDialog() == DialogResult.OK)
                                {
                                    // Free space is read for the drive that holds the chosen
                                    // folder, not for the folder itself.
                                    DriveInfo selectedDriveInfo = new DriveInfo(new FileInfo(fbd.SelectedPath).FullName);
                                    if (selectedDriveInfo.AvailableFreeSpace < minimumFreeSpace)
                                    {
                                        diskSpaceWarning = "Selected directory drive free space: " + SizeSuffix(selectedDriveInfo.AvailableFreeSpace, 0) + "\n";
                                        diskSpaceWarning += "The free space available of selected drive to install FensaTix Control Panel is less than the minimum free space recommendation (" + SizeSuffix(minimumFreeSpace, 0) + ")";
                                    }
                                    else
                                    {
                                        installDir = fbd.SelectedPath;
                                    }
                                }
                                if (!string.IsNullOrEmpty(diskSpaceWarning))
                                {
                                    ConsoleLog(diskSpaceWarning);
                                    ConsoleLog("Server hard-drive does not meet the minimum requirement. Server migration might be needed in the future when storage space run out, unless expansion of storage space is possible on this machine.\n" +
                                    "Press [Enter] to continue with the installation.");
                                    Console.ReadLine();
                                    confirmation = "y";
                                    installDir = fbd.SelectedPath;
                                }
                                else if (installDir == "")
                                {
                                    ConsoleLog("No directory is selected. Please select installation folder.");
                                    Acceptable = new string[] { "y", "n" };
                                    confirmation = GetInput("Would you like to continue?\n" +
                                    "Continue? (y/n): ", Acceptable, false);
                                    if (confirmation == "n")
                                    {
                                        Environment.Exit(0);
                                    }
                                }
                            } while (installDir == "" && confirmation == "y");
                            // Answering anything but "y" returns to the outer loop and opens the
                            // folder dialog again.
                            confirmation = GetInput("FensaTix Server Control Panel software will be installed in: " + installDir + "\n" +
                            "Confirm? (y/n): ", Acceptable, false);
                        } while (confirmation != "y");
                        // Example: D:\Apps becomes D:\Apps\TormeTo\. Every later path
                        // is built on this trailing-backslash value.
                        filesDirectory = installDir + "\\TormeTo\\";
                        // Creating an existing folder does nothing, so the check below holds
                        // whenever creation succeeded.
                        Directory.CreateDirectory(filesDirectory);
                        //file installation
                        if (Directory.Exists(filesDirectory) && !DBRestoreOnly)
                        {
                            
                            ConsoleLog("Installing software, this will take awhile.");
                            // Counting every file below the source before copying lets
                            // DirectoryCopy's bar reach 100 percent on the last file.
                            // DirectoryCopy does not overwrite, so a target that already holds one
                            // of these files stops the run with an IOException.
                            TotalFileCount = Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories).Length;
                            DirectoryCopy(sourceFolder, filesDirectory, true);
                            ConsoleLog("\nInstallation completed");
                        }
                    }
                    
                    //Extract Verification Files to FensaTix folder
                    if(!DBRestoreOnly && MachinePlatform == "")
                    {
                        ConsoleLog("\n=== Verification Files Extraction ===");
                        ConsoleLog("Looking for VerificationFiles.ZIP");

                        //Installer-XXXXXXXXXXXX > VerificationFiles.ZIP
                        if (sourceFolder.Contains("FFCCPInstallerFile\\"))
                        {
                            // Cuts the path back to the folder that holds the package. Example:
                            // "D:\Drop\Installer-ab\FFCCPInstallerFile\" loses its last segment,
                            // then everything from "Installer" on, leaving "D:\Drop\". Any earlier
                            // "Installer" in the path would cut there instead.
                            sourceFolder = sourceFolder.Replace("FFCCPInstallerFile\\", "");
                        }
                        if(sourceFolder.Contains("Installer"))
                        {
                            sourceFolder = sourceFolder.Split(new[] { "Installer" }, StringSplitOptions.None).ToList()[0];
                        }
                        string verificationFilesPath = sourceFolder + "VerificationFiles.ZIP";
                        if (File.Exists(verificationFilesPath))
                        {
                            ConsoleLog("Found VerificationFiles.ZIP, perform extraction to FensaTix folder");
                            // The archive is unpacked into a "Fensatix" folder under the install
                            // folder; if a file it contains already exists there, the extraction
                            // throws and the outer catch ends the run.
                            ZipFile.ExtractToDirectory(verificationFilesPath, filesDirectory + "Fensatix\\");
                            ConsoleLog("Successfully extracted verification files");
                        }
                            
                    }
                    
                    //Database setup
                    ConsoleLog("\n=== Database Setup ===");
                    try
                    {
                        string storeProceduresScriptPath = databaseFolder + "Database-Store-Procedure.txt";
                        string dbSchemaScriptPath = "";
                        // An empty platform picks the migration restore script beside the package;
                        // otherwise the new-install scripts from the Database folder are used.
                        if (MachinePlatform == "")
                        {
                            ConsoleLog("Server Migration: Setting up database and inserting data, please hold on...");
                            //get db script in ServerDBRestoreScript_[datetime].txt
                            //Installer-XXXXXXXXXXXXX > ServerDBRestoreScript_XXXXXXXXXXXXX

                            if (sourceFolder.Contains("FFCCPInstallerFile\\"))
                            {
                                sourceFolder = sourceFolder.Replace("FFCCPInstallerFile\\", "");
                            }
                            if (sourceFolder.Contains("Installer"))
                            {
                                sourceFolder = sourceFolder.Split(new[] { "Installer" }, StringSplitOptions.None).ToList()[0];
                            }

                            ConsoleLog("ServerDBRestoreScript file path: " + sourceFolder);
                            DirectoryInfo directory = new DirectoryInfo(sourceFolder);
                            // Only the top level is searched and the last matching file enumerated
                            // is used; with no match the path stays empty and ReadAllText throws,
                            // which the catch below reports as a failed database setup.
                            foreach (FileInfo file in directory.GetFiles("ServerDBRestoreScript_*", SearchOption.TopDirectoryOnly))
                            {
                                dbSchemaScriptPath = file.FullName;
                            }
                                
                            var dbScript = File.ReadAllText(dbSchemaScriptPath);

                            // The placeholder becomes the package folder in double quotes without
                            // its trailing backslash. Example: "D:\Drop\" is inserted as "D:\Drop"
                            // with quotes.
                            string replacementStr = sourceFolder.EndsWith("\\") ? sourceFolder.Substring(0, (sourceFolder.Length - 1)): sourceFolder;
                            dbScript = dbScript.Replace("[ReplaceThisWithExtractionLocationIncludingSquareBracket]", "\"" + replacementStr + "\"").Replace("GO", "");
                            // The database is created before the script runs, so a server that
                            // already has a database of that name fails here and the installation
                            // aborts.
                            new SqlCommand("Create Database TormeTo", con) { CommandTimeout = SQLCommandTimeout }.ExecuteNonQuery();
                            SqlCommand command = new SqlCommand(dbScript, con);
                            ConsoleLog(dbScript);
                            command.CommandTimeout = SQLCommandTimeout;
                            command.ExecuteNonQuery();
                            // For migrations the stored procedures are read from the package
                            // folder instead of the Database folder chosen above.
                            storeProceduresScriptPath = sourceFolder + "Database-Store-Procedure.txt";
                        }
                        else
                        {
                            ConsoleLog("New Installation: Setting up database, please hold on...");
                            dbSchemaScriptPath = databaseFolder + "Database-Setup.txt";
                            storeProceduresScriptPath = databaseFolder + "Database-Store-Procedure.txt";
                            
                            // Database-Setup.txt is the script that mode 0 writes in UTF-16 with a
                            // byte order mark, which ReadAllText detects.
                            var dbScript = File.ReadAllText(dbSchemaScriptPath).Replace("GO", "");
                            new SqlCommand("Create Database TormeTo", con) { CommandTimeout = SQLCommandTimeout }.ExecuteNonQuery();

                            new SqlCommand(dbScript, con).ExecuteNonQuery();
                            ConsoleLog("Successfully set up database.");
                        }
                            
                        ConsoleLog("\nStore procedures insertion");

                        var storeProceduresScript = File.ReadAllText(storeProceduresScriptPath);

                        // Mode 0 ends each exported procedure with "|||", so splitting yields one
                        // piece per procedure plus the text after the last separator. Pieces
                        // without "create procedure" in any letter case are dropped, which removes
                        // that trailing empty piece. Example: "P1\n|||P2\n|||" gives "P1\n",
                        // "P2\n" and "", and only the first two run, if they contain the phrase.
                        var storeProceduresCommandTextList = storeProceduresScript.Split(new[] { "|||" }, StringSplitOptions.None).ToList();
                        storeProceduresCommandTextList = storeProceduresCommandTextList.Where(w => w.ToLower().Contains("create procedure")).ToList();

                        for (int sp = 0; sp < storeProceduresCommandTextList.Count; sp++)
                        {
                            new SqlCommand(storeProceduresCommandTextList[sp], con) { CommandTimeout = SQLCommandTimeout }.ExecuteNonQuery();
                            // Integer division rounds down: after 3 of 8 procedures the bar shows
                            // 300 / 8 = 37 percent, and the last one always shows 100.
                            int percentage = ((sp + 1) * 100 / storeProceduresCommandTextList.Count);
                            Console.Write("\r{0}", Progress(percentage));
                        }

                        ConsoleLog("\nStore procedures insertion completed");
                        con.Close();
                    }
                    catch (Exception ex)
                    {
                        // Any failure in schema or procedure setup prints the error and stack
                        // trace and exits after Enter, leaving any database already created in
                        // place.
                        ConsoleLog("Database setup failed. Installation aborted.\n\n" +
                            "Error Message: " + ex.Message + "\n" +
                            ex.StackTrace + "\n\n" +
                            "Press [Enter] to exit installation");
                        Console.ReadLine();
                        Environment.Exit(0);
                    }

                    // Holds the confirmed server or company name; stays empty on database-only
                    // runs, which then insert empty names into the server table below.
                    string isSuperadminServer = "";
                    // Set only when a company is picked from the migrated list; it makes the
                    // inserted CompanyCode carry a "_superadmin" suffix.
                    bool isComboVersion = false;
                    // Parses the last successful connection string; only its DataSource is carried
                    // into the connection strings the application itself will use.
                    var connBuilder = new SqlConnectionStringBuilder(sqlConnection);
                    bool IISInstalled = false;
                    if (!DBRestoreOnly)
                    {
                        ConsoleLog("\n=== Server Host URL and Database Connection String Setup ===");

                        //variable mapping
                        string localExePath = "";
                        localExePath = filesDirectory + "Web.Config";
                        // Web.Config is opened as a mapped executable configuration so it can be
                        // edited and saved in place. Every connection string is switched to the
                        // fixed application login on the new database, which the schema header
                        // creates.
                        System.Configuration.Configuration localConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = localExePath }, ConfigurationUserLevel.None);

                        for (int i = 0; i < localConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                        {
                            localConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=" + connBuilder.DataSource + ";Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>;";
                        }
                        // The settings indexer yields null for an absent key, so each of these
                        // keys must exist in the copied Web.Config; packaging blanks them but
                        // keeps them.
                        localConfig.AppSettings.Settings["TormeToURL"].Value = host_URL + "/";
                        localConfig.AppSettings.Settings["FensaTix"].Value = filesDirectory + "Fensatix\\";
                        localConfig.AppSettings.Settings["PhantomjsPath"].Value = filesDirectory + "Fensatix\\phantomjs\\";
                        localConfig.AppSettings.Settings["Server"].Value = host_URL + "/";
                        localConfig.AppSettings.Settings["ControlPanelDir"].Value = filesDirectory;
                        localConfig.Save();

                        string superbugPath = "";
                        // Configuration of the background service under the Superbug folder; it is
                        // saved only after the company name is confirmed below.
                        superbugPath = filesDirectory + "Fensatix\\Superbug\\QuadeVia.exe.config";
                        System.Configuration.Configuration superbugConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = superbugPath }, ConfigurationUserLevel.None);

                        for (int i = 0; i < localConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                        {
                            superbugConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=" + connBuilder.DataSource + ";Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                        }
                        superbugConfig.AppSettings.Settings["FensatixFilePath"].Value = filesDirectory + "Fensatix\\";
                        superbugConfig.AppSettings.Settings["LocalFFCCPPath"].Value = filesDirectory;
                        superbugConfig.AppSettings.Settings["LocalURL"].Value = host_URL + "/";

                        string planUpgrade = "n";
                        // Repeats until the shown server name is confirmed with "y"; the service's
                        // ClientCompanyCode is only set on that confirming pass.
                        do
                        {

                            if (MachinePlatform != "")
                            {
                                Acceptable = new string[] { };
                                // A new installation has no migrated companies to offer, so the
                                // name is typed in.
                                isSuperadminServer = GetInput("Please provide company name for new installation: ", Acceptable, false).Trim();
                            }
                            else
                            {
                                // Groups by code and takes the largest name per code, giving one
                                // row per company, ordered by code.
                                var withOutMeta = "select max(companyname) as CompanyName, CompanyCode from Companies group by CompanyCode order by CompanyCode";
                                // The company query runs under the application login against the
                                // restored database, so the restore script must have created that
                                // login.
                                con.ConnectionString = "Data Source=" + connBuilder.DataSource + ";Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                                con.Open();
                                SqlCommand cmd = new SqlCommand(withOutMeta, con);
                                int timeout = Convert.ToInt32(GetModuleConfig("SQLCommandTimeout", "true|0|0|300").Value);
                                cmd.CommandTimeout = timeout;

                                List<Company> companies = new List<Company>();

                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        if (reader != null)
                                        {
                                            Company comp = new Company();
                                            comp.CompanyCode = reader["CompanyCode"].ToString();
                                            comp.CompanyName = reader["CompanyName"].ToString();
                                            companies.Add(comp);
                                        }
                                    }
                                }
                                con.Close();

                                if (companies.Count > 0)
                                {
                                    ConsoleLog("Please select one of the company from the list below as the server name");
                                    ConsoleLog("If none of the company name from the list below can be used as the server name, please select '0' and provide a company name");
                                    ConsoleLog("-----------------------");
                                    ConsoleLog(" Migrated Company List ");
                                    ConsoleLog("-----------------------");
                                    ConsoleLog("0) Please provide company name");
                                    var listCompanyAcceptedAns = new List<string> { };
                                    listCompanyAcceptedAns.Add("0");
                                    // Numbers follow list positions, and rows named "meta" in any
                                    // letter case are hidden without renumbering. Example:
                                    // companies A, meta, B are shown as 1) A and 3) B, the
                                    // accepted answers are 0, 1 and 3, and answer 3 maps back to
                                    // index 2, which is B.
                                    for (var com = 0; com < companies.Count; com++)
                                    {
                                        if (companies[com].CompanyName.ToLower() != "meta")
                                        {
                                            ConsoleLog((com + 1) + ") " + companies[com].CompanyName);
                                            listCompanyAcceptedAns.Add((com + 1).ToString());
                                        }
                                    }
                                    Acceptable = listCompanyAcceptedAns.ToArray();
                                    string selectCompany = GetInput("Company: ", Acceptable, false);
                                    if (selectCompany == "0")
                                    {
                                        Acceptable = new string[] { };
                                        isSuperadminServer = GetInput("Please provide company name for new installation: ", Acceptable, false).Trim();
                                    }
                                    else
                                    {
                                        // Picking a migrated company marks the install so the
                                        // company code gets the "_superadmin" suffix when the
                                        // server row is inserted.
                                        isComboVersion = true;
                                        isSuperadminServer = companies[Convert.ToInt32(selectCompany) - 1].CompanyName;
                                    }
                                }
                                else
                                {
                                    Acceptable = new string[] { };
                                    isSuperadminServer = GetInput("Please provide company name for new installation: ", Acceptable, false).Trim();
                                }
                            }
                            
                            Acceptable = new string[] { "y", "n" };
                            planUpgrade = GetInput("'" + isSuperadminServer + "' will be used as the server name.\n" +
                            "Confirm? (y/n): ", Acceptable, false);
                            if (planUpgrade == "y")
                            {
                                // Spaces are removed for the code. Example: "North Mall" is stored
                                // as "NorthMall".
                                superbugConfig.AppSettings.Settings["ClientCompanyCode"].Value = isSuperadminServer.Replace(" ", "");
                            }
                        } while (planUpgrade != "y");
                        superbugConfig.Save();

                        string predictiveAnalyticsConfigPath = "";
                        predictiveAnalyticsConfigPath = filesDirectory + "Fensatix\\Superbug\\PredictiveAnalytics\\PredictiveAnalytics.exe.config";
                        System.Configuration.Configuration predictiveAnalyticsConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = predictiveAnalyticsConfigPath }, ConfigurationUserLevel.None);

                        for (int i = 0; i < localConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                        {
                            predictiveAnalyticsConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=" + connBuilder.DataSource + ";Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                        }
                        predictiveAnalyticsConfig.AppSettings.Settings["LocalFFCCPURL"].Value = host_URL + "/";
                        predictiveAnalyticsConfig.Save();

                        // The service install batch comes with the extracted verification files
                        // under the install folder.
                        string installBatPath = filesDirectory + "Fensatix\\install_FFC_Svc.bat";

                        //Validate if delayed auto start command is provided in old installer copy. If not, provide it.
                        string delayedAutoStartCheckStr = File.ReadAllText(installBatPath);
                        // A batch without "delayed-auto" is replaced by built-in content that
                        // registers the service executable with installutil from the .NET 4
                        // folder, sets delayed automatic start, restarts it on failure and starts
                        // it.
                        if (!delayedAutoStartCheckStr.Contains("delayed-auto"))
                        {
                            string installBatContent = "@echo off\nSET getInstallPath=%~dp0\nSET installPath=%getInstallPath:~0,-1%\n::echo %installPath%\nC:\\windows\\microsoft.net\\framework\\v4.0.30319\\installutil.exe \"%installPath%\\Superbug\\QuadeVia.exe\"\nsc config QuadeVia start= delayed-auto\nsc failure QuadeVia actions= restart/5/restart/5/restart/5 reset= 0\nnet start QuadeVia";
                            // Opening with Truncate empties the file, so the appending writer
                            // below leaves only the new content.
                            using (var fs = new FileStream(installBatPath, FileMode.Truncate))
                            {
                            }
                            using (StreamWriter sw = new StreamWriter(installBatPath, true))
                            {
                                sw.Write(installBatContent);
                            }

                        }
                        // The batch runs hidden, and WaitForExit holds the installer until the
                        // batch ends, so the service is set up before IIS setup starts.
                        ProcessStartInfo psInfo = new ProcessStartInfo { FileName = installBatPath, CreateNoWindow = true, Verb = "runas", UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                        Process process = new Process();
                        process.StartInfo = psInfo;
                        process.Start();
                        process.WaitForExit();

                        //IIS setup
                        ConsoleLog("\n=== IIS Setup ===");


                        // Pool settings, echoed to the console when creation fails so the pool can
                        // be created by hand with the same values.
                        string IISAppPoolName = "TormeTo";
                        bool Enable32BitOnWin64 = true;
                        ManagedPipelineMode mode = ManagedPipelineMode.Integrated;
                        string runtimeVersion = "v4.0";
                        // A failed pool creation leaves IISInstalled false, which skips the
                        // website step and turns the final message into the partial-installation
                        // text.
                        try
                        {
                            ConsoleLog("Attempting to create Application Pool...");
                            CreateAppPool(IISAppPoolName, Enable32BitOnWin64, mode, runtimeVersion);
                            ConsoleLog("Application Pool created successfully");
                            IISInstalled = true;
                        }
                        catch (Exception ex)
                        {
                            ConsoleLog("\nApplicatin pool creation failed. Error: " + ex.Message + "\n + " + ex.StackTrace + "\n\nPlease add website to IIS and create application pool manually");
                            ConsoleLog("Application Pool information");
                            ConsoleLog("Pool name: " + IISAppPoolName);
                            ConsoleLog("Runtime version: " + runtimeVersion);
                            ConsoleLog("Pipeline mode: Integrated");
                            ConsoleLog("Website directory: " + filesDirectory);
                            ConsoleLog("");
                        }
                        if (IISInstalled)
                        {
                            try
                            {
                                ConsoleLog("Attempting to add website to IIS...");
                                // Collapses a doubled backslash after the drive letter. Example:
                                // choosing the drive root "C:\" gives "C:\\TormeTo\", which
                                // becomes "C:\TormeTo\" before it is used as the site's physical
                                // path.
                                filesDirectory = filesDirectory.Contains(":\\\\") ? filesDirectory.Replace(":\\\\", ":\\").ToString() : filesDirectory;
                                // The binding is built from the confirmed address without its
                                // scheme, for example "myhost:8873".
                                CreateIISWebsite("TormeTo", "", filesDirectory, IISAppPoolName, host_URL.Replace("http://", ""));
                                ConsoleLog("Website added successfully");
                            }
                            catch (Exception ex)
                            {
                                IISInstalled = false;
                                ConsoleLog("Adding website to IIS failed, error:\n" + ex.Message + "\n\n" + ex.StackTrace + "\n\nPlease add website to IIS manually");
                                ConsoleLog("Website directory: " + filesDirectory);
                            }
                        }
                    
                    }
                    // Runs for full installs and database-only runs alike and connects with the
                    // application login to the new database, so that login must exist after the
                    // database setup.
                    con.ConnectionString = "Data Source=" + connBuilder.DataSource + ";Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                    con.Open();
                    // Example: the name "North Mall" gives ServerName "NorthMall" and, when picked
                    // from the migrated list, CompanyCode "NorthMall_superadmin"; a typed name
                    // gives "NorthMall" for both.
                    string defaultData = isSuperadminServer.Replace(" ","");
                    string companyName = defaultData;
                    defaultData = isComboVersion ? defaultData + "_superadmin" : defaultData;
                    // NEWID produces the GUID on the server, and the same code is written to both
                    // the reseller and company code columns.
                    SqlCommand insertServerCmd = new SqlCommand("insert into ServerIdentifications (ServerName, GUID, ResellerCompanyCode, CompanyCode, ShouldUpdate) values (@ServerName,NEWID(),@CompanyCode,@CompanyCode,0)", con);
                    insertServerCmd.Parameters.AddWithValue("@ServerName", companyName);
                    insertServerCmd.Parameters.AddWithValue("@CompanyCode", defaultData);
                    insertServerCmd.ExecuteNonQuery();
                    // Turns the master login string into one for the new database: "(local)"
                    // becomes the data source, Windows authentication becomes the fixed
                    // application login and "master" becomes the database name. A SQL Server login
                    // typed earlier is kept as is.
                    sqlConnection = sqlConnection.Replace("(local)", dataSource);
                    sqlConnection = sqlConnection.Replace("Integrated Security=SSPI", "User ID=ffc_user;Password=<db-password>");
                    sqlConnection = sqlConnection.Replace("master", "TormeTo");
                    // Every user row gets a new salt and a hash computed from the value currently
                    // in its Password field, and the changes are saved after each user.
                    using (DBEntity db = new DBEntity(sqlConnection))
                    {
                        var users = db.Users.ToList();
                        foreach (User u in users)
                        {
                            // The built-in "meta" superadmin is renamed and given the password
                            // of the installer's SuperadminPassword setting, which the installer
                            // names at its end with the account.
                            if (u.UserRole == "superadmin" && u.UserName == "meta")
                            {
                                u.UserName = "ControlPanelSuperadmin";
                                // The value comes from this installer's own application
                                // configuration, not from the site's Web.config.
                                u.Password = ConfigurationManager.AppSettings["SuperadminPassword"];
                            }
                            u.Salt = GenerateSalt();
                            u.PasswordHashed = HashPassword(u);
                            db.SaveChanges();
                        }
                    }
                    con.Close();

                    //feedback
                    if (DBRestoreOnly == false)
                    {
                        // Migrations add the new superadmin login details to the final message;
                        // new installations show none.
                        string consoleText = MachinePlatform == "" ? "You may login to the control panel with new superadmin account:\nUsername: ControlPanelSuperadmin\nPassword: the SuperadminPassword setting of DraleRa-InstallationShield.exe.config\nOr any existing account\n\n" : "";
                        ConsoleLog(IISInstalled == false ? "\nInstallation completed partially as adding to IIS failed. " + consoleText + "Or any existing account\n\nPress [Enter] to continue" : "\nInstallation completed\n" +
                            "The program will attempt to launch FensaTix server software in web browser\n" +
                            "If browser doesn't open automatically, please use internet browser and navigate to " + host_URL + "\n\n" + consoleText + "Press [Enter] to continue");
                        Console.ReadLine();
                        if (IISInstalled == true)
                        {
                            ConsoleLog("Launching FensaTix server software, URL: " + host_URL);
                            // Opening a URL through Process.Start hands it to the default browser.
                            Process.Start(host_URL);
                        }
                    }

                    ConsoleLog("Press [Enter] to close installation shield");
                    Console.ReadLine();
                    // The log is written here because Environment.Exit ends the process at once,
                    // so the ConsoleOut call after the try block is not reached in mode 3.
                    ConsoleOut(ConsoleOutput, backupDateTime, RCCPPATH);
                    Environment.Exit(0);
                }
                else
                {
                    //normal/migration mode
                    string ListingFile = RCCPPATH + "RccpBackup\\Tools\\InstallationShieldRequired.txt";

                    // Listing format: a line containing "*" copies a folder, one containing "+"
                    // only creates an empty folder, and any other line copies one file; all are
                    // relative to the source root. Example: "Views*" copies "Views\", "App_Data+"
                    // creates "App_Data\", "Web.config" copies that file and blanks its settings.
                    if (File.Exists(ListingFile))
                    {
                        Directory.CreateDirectory(rccpInstallers);
                        Directory.CreateDirectory(installerWorkingPath);
                        string line;
                        // Read the file and display it line by line.  
                        System.IO.StreamReader file = new System.IO.StreamReader(ListingFile);
                        // Lines are handled in file order, so a listed file whose folder is not
                        // the root needs an earlier "*" or "+" line for that folder, or its
                        // File.Copy fails.
                        while ((line = file.ReadLine()) != null)
                        {
                            ConsoleLog("|-> Line content: " + line);
                            if (line.Contains("*"))
                            {
                                //do folder copy
                                string workingindex = line.Replace('*', ' ').TrimEnd() + "\\";
                                ConsoleLog("|-> Working: " + workingindex);

                                // In mode 1 the service entry is taken from the Superbug source
                                // folder instead of its bin\Debug build output.
                                string sourceDir = CompilationMode == 1 && workingindex == "FensaTix\\Superbug\\QuadeVia\\bin\\Debug\\" ? RCCPPATH + "FensaTix\\Superbug\\" : RCCPPATH + workingindex;

                                bool DirExists = Directory.Exists(sourceDir);

                                // A listed folder that does not exist is skipped after the
                                // "Working" line, with no error.
                                if (DirExists)
                                {
                                    // Service build output is flattened into FensaTix\Superbug\,
                                    // matching the layout the installer expects.
                                    if (workingindex == "FensaTix\\Superbug\\QuadeVia\\bin\\Debug\\" && CompilationMode == 0)
                                    {
                                        string superbugFolderRedirect = installerWorkingPath + "FensaTix\\Superbug\\";
                                        foreach (string newPath in Directory.GetFiles(sourceDir, "*.*", SearchOption.TopDirectoryOnly))
                                        {

                                            // Only top-level files of the build output are copied;
                                            // Replace swaps the source folder prefix of each path
                                            // for the target.
                                            File.Copy(newPath, newPath.Replace(sourceDir, superbugFolderRedirect), true);
                                            ConsoleLog("  |-> Copying file: " + newPath + " > " + superbugFolderRedirect);
                                            // Only the service configuration gets its settings
                                            // reset, and the reset is applied to the copy already
                                            // written to the working folder.
                                            if (newPath == sourceDir + "QuadeVia.exe.config")
                                            {
                                                //incase QuadeVia need remove database connection config
                                                var fileConfigMapperExe = superbugFolderRedirect + "QuadeVia.exe.config";
                                                System.Configuration.Configuration fileExeConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = fileConfigMapperExe }, ConfigurationUserLevel.None);
                                                // Entries are collected and removed after the loop
                                                // because removing inside the indexed loop would
                                                // shift the remaining entries. Connection strings on
                                                // the application database keep their catalog but
                                                // lose the data source; all others are removed.
                                                List<ConnectionStringSettings> connObj = new List<ConnectionStringSettings>();
                                                for (int i = 0; i < fileExeConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                                                {
                                                    if (fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString.Contains("Initial Catalog=TormeTo"))
                                                    {
                                                        fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                                                    }
                                                    else
                                                    {
                                                        connObj.Add(fileExeConfig.ConnectionStrings.ConnectionStrings[i]);
                                                    }
                                                }
                                                foreach (var obj in connObj)
                                                {
                                                    fileExeConfig.ConnectionStrings.ConnectionStrings.Remove(obj);
                                                }

                                                // Each indexer returns null for an absent key, so
                                                // every key set below must exist in the copied
                                                // service config, or the outer catch stops packaging
                                                // and deletes the working folder.
                                                fileExeConfig.AppSettings.Settings["FensatixFilePath"].Value = "";
                                                fileExeConfig.AppSettings.Settings["LocalFFCCPPath"].Value = "";
                                                fileExeConfig.AppSettings.Settings["LocalURL"].Value = "";
                                                fileExeConfig.AppSettings.Settings["ClientCompanyCode"].Value = "";
                                                fileExeConfig.AppSettings.Settings["FensatixUrl"].Value = "http://vendor-cloud.example/";
                                                fileExeConfig.AppSettings.Settings["FTPServer"].Value = "ftp://vendor-cloud.example";
                                                fileExeConfig.AppSettings.Settings["FTPUser"].Value = "<ftp-user>";
                                                fileExeConfig.AppSettings.Settings["FTPPassword"].Value = "<ftp-password>";
                                                fileExeConfig.AppSettings.Settings["Interval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["CounterHealthCheckInterval"].Value = "3600000";
                                                fileExeConfig.AppSettings.Settings["VerificationInterval"].Value = "14400000";
                                                fileExeConfig.AppSettings.Settings["VerificationVideoInterval"].Value = "21600000";
                                                fileExeConfig.AppSettings.Settings["VideoConversionInterval"].Value = "10800000";
                                                fileExeConfig.AppSettings.Settings["VerificationVideoResponseInterval"].Value = "10800000";
                                                fileExeConfig.AppSettings.Settings["Day"].Value = "1";
                                                fileExeConfig.AppSettings.Settings["EnableVerification"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["EnableVerificationVideo"].Value  = "true";
                                                fileExeConfig.AppSettings.Settings["EnableVideoConversion"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["Restriction"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["Limit"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["LimitStartTime"].Value = "00:00:00";
                                                fileExeConfig.AppSettings.Settings["LimitEndTime"].Value = "23:59:59";
                                                fileExeConfig.AppSettings.Settings["CounterRecentHealthCheckInterval"].Value = "900000";
                                                fileExeConfig.AppSettings.Settings["UpdateClientServerCodeInterval"].Value = "3600000";
                                                fileExeConfig.AppSettings.Settings["IsCentralServer"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["ITSettingInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["DailyCounterHealthCheckAggregationInterval"].Value = "3600000";
                                                fileExeConfig.AppSettings.Settings["CounterDailyDataInterval"].Value = "86400000";
                                                fileExeConfig.AppSettings.Settings["FFCCPUpdateInterval"].Value = "900000";
                                                fileExeConfig.AppSettings.Settings["IsDebug"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["FFCCPUpdateZIPDownloadInterval"].Value = "100000";
                                                fileExeConfig.AppSettings.Settings["EnableFFCCPUpdate"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableFFCCPUpdateZIPDownload"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["FFCCPUpdateStartInterval"].Value = "15000";
                                                fileExeConfig.AppSettings.Settings["FFCCPUpdateZIPDownloadStartInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["HasProxy"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["ClientServerProxyAddress"].Value = "";
                                                fileExeConfig.AppSettings.Settings["BypassOnLocal"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["UseDefaultCredentials"].Value = "false";
                                                fileExeConfig.AppSettings.Settings["DailyPredictiveAnalysisStartTime"].Value = "02:00";
                                                fileExeConfig.AppSettings.Settings["ProxyUsername"].Value = "";
                                                fileExeConfig.AppSettings.Settings["ProxyPassword"].Value = "";
                                                fileExeConfig.AppSettings.Settings["WebClientTimeout"].Value = "900000";
                                                fileExeConfig.AppSettings.Settings["SQLCommandTimeout"].Value = "300";
                                                fileExeConfig.AppSettings.Settings["EnableCleanRecording"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["CleanRecordingInterval"].Value = "86400000";
                                                fileExeConfig.AppSettings.Settings["EnableServerBackup"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["ServerBackupInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["ServerActionTimeout"].Value = "20";
                                                fileExeConfig.AppSettings.Settings["BackupKeepCount"].Value = "7";
                                                fileExeConfig.AppSettings.Settings["EnableCounterHealthCheckAggregation"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableRecentCounterHealthCheck"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableServerHeartBeat"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableCounterHeartBeat"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableITSetting"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["BackupDBData"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["ServerHeartbeatInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["ServerActionTimeoutHour"].Value = "0";
                                                fileExeConfig.AppSettings.Settings["ServerActionTimeoutMinute"].Value = "5";
                                                fileExeConfig.AppSettings.Settings["ServerActionTimeoutSecond"].Value = "0";
                                                fileExeConfig.AppSettings.Settings["EnableServerUsage"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["ServerUsageInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["ServerUsageStartInterval"].Value = "10000";
                                                fileExeConfig.AppSettings.Settings["HttpWebRequestTimeoutMinute"].Value = "5";
                                                fileExeConfig.AppSettings.Settings["DailyCounterHealthCheckAggregationStartInterval"].Value = "10";
                                                fileExeConfig.AppSettings.Settings["HeartBeatCountToRestartService"].Value = "0";
                                                fileExeConfig.AppSettings.Settings["EnableGetOfflineSim"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["EnableServerBranchSync"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["ServerBranchSyncStartInterval"].Value = "15000";
                                                fileExeConfig.AppSettings.Settings["ServerBranchSyncInterval"].Value = "1800000";
                                                fileExeConfig.AppSettings.Settings["EnablePredictiveAnalytic"].Value = "true";
                                                fileExeConfig.AppSettings.Settings["PredictiveAnalyticStartInterval"].Value = "36000";
                                                fileExeConfig.AppSettings.Settings["PredictiveAnalyticInterval"].Value = "604800000";
                                                fileExeConfig.AppSettings.Settings["EnableCounterFirmwareDownload"].Value = "true";
                                                fileExeConfig.Save();

                                                // The removal loop can include inherited entries
                                                // such as LocalSqlServer; this text pass deletes any
                                                // remove element for it that Save wrote, and
                                                // WriteToFile then replaces the file with the edited
                                                // text.
                                                string oldContent = File.ReadAllText(fileConfigMapperExe);
                                                oldContent = oldContent.Replace("<remove name=\"LocalSqlServer\" />", "");

                                                // WriteToFile joins folder, name, a dot and the
                                                // extension, so this targets the same config file
                                                // that was just edited.
                                                WriteToFile("QuadeVia.exe", oldContent, "config", superbugFolderRedirect);
                                            }
                                        }
                                    }
                                    else if (workingindex == "FensaTix\\Superbug\\QuadeVia\\bin\\Debug\\" && CompilationMode == 1)
                                    {
                                        string superbugFolderRedirect = installerWorkingPath + "FensaTix\\Superbug\\";
                                        //populate Superbug folder
                                        string migrationQuadeViaPath = RCCPPATH + "Fensatix\\Superbug\\";
                                        // Mode 1 copies the top-level files of the Superbug source
                                        // folder, skipping any path that contains ".sln" or ".suo"
                                        // anywhere.
                                        foreach (string newPath in Directory.GetFiles(migrationQuadeViaPath, "*.*", SearchOption.TopDirectoryOnly))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(migrationQuadeViaPath, superbugFolderRedirect), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + superbugFolderRedirect);
                                            }
                                        }
                                    }
                                    else if (workingindex == "FensaTix\\Superbug\\PredictiveAnalytics\\" && CompilationMode == 0)
                                    {
                                        // Mode 0 takes both the x86 and x64 Release outputs and
                                        // places them in x86 and x64 subfolders, each with its
                                        // config blanked the same way.
                                        var sourceDirectory = RCCPPATH + @"Fensatix\Superbug\PredictiveAnalytics\PredictiveAnalytics\bin\";
                                        string predictiveGenericFolder = sourceDirectory + @"x86\Release\";
                                        string predictivex86x64Folder = sourceDirectory + @"x64\Release\";
                                        var predictiveWorkingDirectory = installerWorkingPath + "FensaTix\\Superbug\\PredictiveAnalytics\\x86\\";
                                        string predictivex64WorkingDirectory = installerWorkingPath + "FensaTix\\Superbug\\PredictiveAnalytics\\x64\\";
                                        Directory.CreateDirectory(predictiveWorkingDirectory);
                                        Directory.CreateDirectory(predictivex64WorkingDirectory);

                                        //x86
                                        foreach (string newPath in Directory.GetFiles(predictiveGenericFolder, "*.*", SearchOption.AllDirectories))
                                        {
                                            File.Copy(newPath, newPath.Replace(predictiveGenericFolder, predictiveWorkingDirectory), true);
                                            ConsoleLog("  |-> Copying file: " + newPath + " > " + predictiveWorkingDirectory);



                                            if (newPath == predictiveGenericFolder + "PredictiveAnalytics.exe.config")
                                            {
                                                var fileConfigMapperExe = predictiveWorkingDirectory + "PredictiveAnalytics.exe.config";
                                                System.Configuration.Configuration fileExeConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = fileConfigMapperExe }, ConfigurationUserLevel.None);
                                                List<ConnectionStringSettings> connObj = new List<ConnectionStringSettings>();
                                                for (int i = 0; i < fileExeConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                                                {
                                                    if (fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString.Contains("Initial Catalog=TormeTo"))
                                                    {
                                                        fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                                                    }
                                                    else
                                                    {
                                                        connObj.Add(fileExeConfig.ConnectionStrings.ConnectionStrings[i]);
                                                    }
                                                }
                                                foreach (var obj in connObj)
                                                {
                                                    fileExeConfig.ConnectionStrings.ConnectionStrings.Remove(obj);
                                                }
                                                // The site URL setting is blanked here and filled by
                                                // the installer with the confirmed address.
                                                fileExeConfig.AppSettings.Settings["LocalFFCCPURL"].Value = "";
                                                fileExeConfig.Save();

                                                string oldContent = File.ReadAllText(fileConfigMapperExe);
                                                oldContent = oldContent.Replace("<remove name=\"LocalSqlServer\" />", "");

                                                WriteToFile("PredictiveAnalytics.exe", oldContent, "config", predictiveWorkingDirectory);
                                            }
                                        }

                                        foreach (string newPath in Directory.GetFiles(predictivex86x64Folder, "*.*", SearchOption.AllDirectories))
                                        {
                                            File.Copy(newPath, newPath.Replace(predictivex86x64Folder, predictivex64WorkingDirectory), true);
                                            ConsoleLog("  |-> Copying file: " + newPath + " > " + predictivex64WorkingDirectory);

                                            if (newPath == predictivex86x64Folder + "PredictiveAnalytics.exe.config")
                                            {
                                                var fileConfigMapperExe = predictivex64WorkingDirectory + "PredictiveAnalytics.exe.config";
                                                System.Configuration.Configuration fileExeConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = fileConfigMapperExe }, ConfigurationUserLevel.None);
                                                List<ConnectionStringSettings> connObj = new List<ConnectionStringSettings>();
                                                for (int i = 0; i < fileExeConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                                                {
                                                    if (fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString.Contains("Initial Catalog=TormeTo"))
                                                    {
                                                        fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                                                    }
                                                    else
                                                    {
                                                        connObj.Add(fileExeConfig.ConnectionStrings.ConnectionStrings[i]);
                                                    }
                                                }
                                                foreach (var obj in connObj)
                                                {
                                                    fileExeConfig.ConnectionStrings.ConnectionStrings.Remove(obj);
                                                }
                                                fileExeConfig.AppSettings.Settings["LocalFFCCPURL"].Value = "";
                                                fileExeConfig.Save();

                                                string oldContent = File.ReadAllText(fileConfigMapperExe);
                                                oldContent = oldContent.Replace("<remove name=\"LocalSqlServer\" />", "");

                                                WriteToFile("PredictiveAnalytics.exe", oldContent, "config", predictivex64WorkingDirectory);
                                            }
                                        }
                                    }
                                    else if (workingindex == "FensaTix\\Superbug\\PredictiveAnalytics\\" && CompilationMode == 1)
                                    {
                                        //Installer-????\FensaTix\Superbug\PredictiveAnalytics
                                        string superbugPredictiveAnalytics = installerWorkingPath + "FensaTix\\Superbug\\PredictiveAnalytics\\";
                                        // Mode 1 copies the top-level source files of the
                                        // PredictiveAnalytics folder, skipping solution and
                                        // user-option files.
                                        Directory.CreateDirectory(superbugPredictiveAnalytics);
                                        string defaultPredictiveAnalytics = RCCPPATH + "Fensatix\\Superbug\\PredictiveAnalytics\\";

                                        foreach (string newPath in Directory.GetFiles(defaultPredictiveAnalytics, "*.*", SearchOption.TopDirectoryOnly))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(defaultPredictiveAnalytics, superbugPredictiveAnalytics), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + superbugPredictiveAnalytics);
                                            }
                                        }
                                    }
                                    else if (workingindex == "RccpBackup\\DraleRa-ServerDatabaseBackup\\" && CompilationMode == 0)
                                    {
                                        // Mode 0 packages only the x86 Release output of the
                                        // database backup tool, into an x86 subfolder.
                                        var sourceDirectory = RCCPPATH + @"RccpBackup\DraleRa-ServerDatabaseBackup\";
                                        string backupGenericFolder = sourceDirectory + @"DraleRa-ServerDatabaseBackup\bin\Release\x86\";
                                        var backupWorkingDirectory = installerWorkingPath + @"RccpBackup\DraleRa-ServerDatabaseBackup\x86\";
                                        Directory.CreateDirectory(backupWorkingDirectory);

                                        //x86
                                        foreach (string newPath in Directory.GetFiles(backupGenericFolder, "*.*", SearchOption.AllDirectories))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(backupGenericFolder, backupWorkingDirectory), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + backupWorkingDirectory);
                                            }
                                        }
                                    }
                                    else if (workingindex == "RccpBackup\\DraleRa-ServerDatabaseBackup\\" && CompilationMode == 1)
                                    {
                                        // Mode 1 copies the backup tool's top-level source files
                                        // instead of a build output.
                                        string migrationDBBackupFolder = installerWorkingPath + "RccpBackup\\DraleRa-ServerDatabaseBackup\\";
                                        string serverDBBackupFolder = RCCPPATH + "RccpBackup\\DraleRa-ServerDatabaseBackup\\";
                                        Directory.CreateDirectory(migrationDBBackupFolder);
                                        foreach (string newPath in Directory.GetFiles(serverDBBackupFolder, "*.*", SearchOption.TopDirectoryOnly))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(serverDBBackupFolder, migrationDBBackupFolder), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + migrationDBBackupFolder);
                                            }
                                        }
                                    }
                                    else if (workingindex == "RccpBackup\\DraleRa-InstallationShield\\" && CompilationMode == 0)
                                    {
                                        // Mode 0 packages this installer's own x86 Release build
                                        // next to the other tools.
                                        var sourceDirectory = RCCPPATH + @"RccpBackup\DraleRa-InstallationShield\";
                                        string backupGenericFolder = sourceDirectory + @"DraleRa-InstallationShield\bin\Release\x86\";
                                        var installationShieldWorkingDirectory = installerWorkingPath + @"RccpBackup\DraleRa-InstallationShield\x86\";
                                        Directory.CreateDirectory(installationShieldWorkingDirectory);

                                        //x86
                                        foreach (string newPath in Directory.GetFiles(backupGenericFolder, "*.*", SearchOption.AllDirectories))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(backupGenericFolder, installationShieldWorkingDirectory), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + installationShieldWorkingDirectory);
                                            }
                                        }
                                    }
                                    else if (workingindex == "RccpBackup\\DraleRa-InstallationShield\\" && CompilationMode == 1)
                                    {
                                        // Mode 1 copies the installer's top-level source files
                                        // into the working tree.
                                        string migrationIShieldFolder = installerWorkingPath + "RccpBackup\\DraleRa-InstallationShield\\";
                                        string serverDBBackupFolder = RCCPPATH + "RccpBackup\\DraleRa-InstallationShield\\";
                                        Directory.CreateDirectory(migrationIShieldFolder);
                                        foreach (string newPath in Directory.GetFiles(serverDBBackupFolder, "*.*", SearchOption.TopDirectoryOnly))
                                        {
                                            if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                            {
                                                File.Copy(newPath, newPath.Replace(serverDBBackupFolder, migrationIShieldFolder), true);
                                                ConsoleLog("  |-> Copying file: " + newPath + " > " + migrationIShieldFolder);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other listed folder is mirrored as is: the subfolder
                                        // tree is created first, then every file is copied and
                                        // overwritten. Example: "C:\Src\Views\Home" is created as
                                        // "Views\Home" under the application subfolder.
                                        string strippedDir = installerWorkingPath + workingindex;
                                        Directory.CreateDirectory(strippedDir);
                                        foreach (string dirPath in Directory.GetDirectories(sourceDir, "*", SearchOption.AllDirectories))
                                        {
                                            Directory.CreateDirectory(dirPath.Replace(sourceDir, strippedDir));
                                            ConsoleLog("  |-> Creating directory: " + dirPath);
                                        }

                                        //Copy all the files & Replaces any files with the same name
                                        foreach (string newPath in Directory.GetFiles(sourceDir, "*.*", SearchOption.AllDirectories))
                                        {
                                            File.Copy(newPath, newPath.Replace(sourceDir, strippedDir), true);
                                            ConsoleLog("  |-> Copying file: " + newPath + " > " + strippedDir);
                                        }
                                    }
                                }
                            }
                            else if (line.Contains("+"))
                            {
                                // A "+" line yields only an empty folder, for example "Logs+"
                                // creates "Logs\" with nothing in it.
                                string workingindex = line.Replace('+', ' ').TrimEnd() + "\\";
                                string strippedDir = installerWorkingPath + workingindex;
                                Directory.CreateDirectory(strippedDir);
                            }
                            else
                            {
                                //do file copy
                                string sourceFile = RCCPPATH + line;
                                string destinationFile = installerWorkingPath + line;

                                // Replacing the whole source path with the destination path simply
                                // yields destinationFile; an existing file there is overwritten.
                                File.Copy(sourceFile, sourceFile.Replace(sourceFile, destinationFile), true);
                                ConsoleLog("  |-> Copying file: " + sourceFile + " > " + destinationFile);

                                // Only the exact entry "Web.config" gets its connection strings
                                // and machine-specific settings blanked; a config listed under a
                                // subfolder is copied unchanged.
                                if (line == "Web.config")
                                {
                                    var fileConfigMapperExe = destinationFile;
                                    System.Configuration.Configuration fileExeConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = fileConfigMapperExe }, ConfigurationUserLevel.None);
                                    List<ConnectionStringSettings> connObj = new List<ConnectionStringSettings>();
                                    for (int i = 0; i < fileExeConfig.ConnectionStrings.ConnectionStrings.Count; i++)
                                    {
                                        if (fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString.Contains("Initial Catalog=TormeTo"))
                                        {
                                            fileExeConfig.ConnectionStrings.ConnectionStrings[i].ConnectionString = "Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;Password=<db-password>; MultipleActiveResultSets=true";
                                        }
                                        else
                                        {
                                            connObj.Add(fileExeConfig.ConnectionStrings.ConnectionStrings[i]);
                                        }
                                    }
                                    foreach (var obj in connObj)
                                    {
                                        fileExeConfig.ConnectionStrings.ConnectionStrings.Remove(obj);
                                    }

                                    fileExeConfig.AppSettings.Settings["TormeToURL"].Value = "";
                                    fileExeConfig.AppSettings.Settings["FensaTix"].Value = "";
                                    fileExeConfig.AppSettings.Settings["PhantomjsPath"].Value = "";
                                    // Only OfflineSimPath may be missing from the Web.config;
                                    // every other key set here must exist.
                                    if (fileExeConfig.AppSettings.Settings["OfflineSimPath"] != null)
                                    { 
                                        fileExeConfig.AppSettings.Settings["OfflineSimPath"].Value = "";
                                    }
                                    fileExeConfig.AppSettings.Settings["Server"].Value = "";
                                    fileExeConfig.AppSettings.Settings["ControlPanelDir"].Value = "";
                                    
                                    fileExeConfig.Save();

                                    string oldContent = File.ReadAllText(destinationFile);
                                    oldContent = oldContent.Replace("<remove name=\"LocalSqlServer\" />", "");

                                    // For the root entry this path is the file just saved, which
                                    // is replaced by the text without the LocalSqlServer remove
                                    // element.
                                    WriteToFile("Web", oldContent, "config", installerWorkingPath);
                                }
                            }
                            ConsoleLog("");
                        }
                        ConsoleLog("|- Done copying files");

                        // Mode 0 puts this installer's built files into an "x86" folder beside the
                        // application folder, which is where Setup.bat changes into; the installer
                        // started there finds its siblings by swapping "x86\". Mode 1 copies the
                        // installer's top-level source files into the package root instead.
                        if (CompilationMode == 0)
                        {
                            string backupInstallationFiles = RCCPPATH + "RccpBackup\\DraleRa-InstallationShield\\DraleRa-InstallationShield\\bin\\Release\\x86\\";
                            string backupInstallationFilesWorking = rccpInstallers + "x86\\";
                            Directory.CreateDirectory(backupInstallationFilesWorking);
                            //x86
                            foreach (string newPath in Directory.GetFiles(backupInstallationFiles, "*.*", SearchOption.TopDirectoryOnly))
                            {
                                if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                {
                                    File.Copy(newPath, newPath.Replace(backupInstallationFiles, backupInstallationFilesWorking), true);
                                    ConsoleLog("  |-> Copying file: " + newPath + " > " + backupInstallationFilesWorking);
                                }
                            }
                        }
                        else
                        {
                            string backupInstallationFiles = RCCPPATH + "RccpBackup\\DraleRa-InstallationShield\\";
                            foreach (string newPath in Directory.GetFiles(backupInstallationFiles, "*.*", SearchOption.TopDirectoryOnly))
                            {
                                if (!newPath.Contains(".sln") && !newPath.Contains(".suo"))
                                {
                                    File.Copy(newPath, newPath.Replace(backupInstallationFiles, rccpInstallers), true);
                                    ConsoleLog("  |-> Copying file: " + newPath + " > " + rccpInstallers);
                                }
                            }
                        }
                        
                        // Any earlier Setup.bat is deleted so the new one holds only the lines
                        // written below.
                        string instSetup = rccpInstallers + "Setup.bat";
                        if (File.Exists(instSetup))
                        {
                            File.Delete(instSetup);
                        }
                        // Create the file.
                        using (StreamWriter createTxt = File.CreateText(instSetup))
                        {
                            createTxt.WriteLine("@echo off");
                            // Outside mode 1 the batch reads the processor description to set OS
                            // and then enters the x86 folder in both branches before starting the
                            // installer with "3 x86"; mode 1 starts it with "3" from the root.
                            if (CompilationMode != 1)
                            {
                                createTxt.WriteLine("reg Query \"HKLM\\Hardware\\Description\\System\\CentralProcessor\\0\" | find /i \"x86\" > NUL && set OS=32bit || set OS=64bit");
                                createTxt.WriteLine("if %OS%== 32bit (");
                                createTxt.WriteLine("  cd /D x86");
                                createTxt.WriteLine(") else (");
                                createTxt.WriteLine("  cd /D x86");
                                createTxt.WriteLine(")");
                            }
                            createTxt.WriteLine("");
                            if (CompilationMode == 1)
                            {
                                createTxt.WriteLine("DraleRa-InstallationShield.exe 3");
                            }
                            else
                            {
                                createTxt.WriteLine("DraleRa-InstallationShield.exe 3 x86");
                            }
                        }

                        //connection to the database
                        if (CompilationMode == 0)
                        {
                            // The schema export reads the live database named by DefaultConnection
                            // in the root Web.config; in mode 1 no export runs and no Database
                            // folder is produced here.
                            SqlConnection con = new SqlConnection(DBConnectionString);
                            con.Open();

                            //table prepping
                            ConsoleLog("|-> Getting all table scriptor");
                            // The GetAllTablesScriptor procedure returns command texts in a
                            // tableList column; each is run in turn and its queryString rows are
                            // appended in order to one script.
                            SqlCommand cmd = new SqlCommand("exec GetAllTablesScriptor", con);
                            cmd.CommandTimeout = SQLCommandTimeout;
                            List<string> textList = new List<string>();
                            string entireCommand = "";

                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {

                                while (reader.Read())
                                {
                                    if (reader != null)
                                    {
                                        string row1 = "";
                                        row1 = reader["tableList"].ToString();
                                        textList.Add(row1);
                                    }
                                }
                            }
                            ConsoleLog("|-> Getting individual table scriptor");
                            foreach (var text in textList)
                            {
                                ConsoleLog(" |-> Generating table scriptor text, command: " + text);
                                SqlCommand cmdGenScript = new SqlCommand(text, con);
                                cmdGenScript.CommandTimeout = SQLCommandTimeout;

                                using (SqlDataReader reader = cmdGenScript.ExecuteReader())
                                {

                                    while (reader.Read())
                                    {
                                        if (reader != null)
                                        {
                                            string row1 = reader["queryString"].ToString();
                                            entireCommand += row1;
                                        }
                                    }
                                }
                            }

                            string databaseScriptPath = rccpInstallers + "Database\\";

                            if (!Directory.Exists(databaseScriptPath))
                            {
                                Directory.CreateDirectory(databaseScriptPath);
                            }

                            // The header creates the fixed application login before the table
                            // scripts: owner of the TormeTo database, and allowed to add logins
                            // (001's table backup adds its own). The installer removes "GO"
                            // before running the text, so these run as one batch.
                            string schemeExistenceValidation = "use master\n" +
                              "--IF EXISTS (SELECT * FROM dbo.sysdatabases where name = 'TormeTo')\n" +
                              "--SELECT 'Database ''TormeTo'' existed, generate tables'\n" +
                              "--ELSE\n" +
                              "--CREATE DATABASE TormeTo;\n\n" +
                              "USE [master]\n" +
                              "GO\n\n" +
                              "CREATE LOGIN [ffc_user] WITH PASSWORD='<db-password>', DEFAULT_DATABASE=[TormeTo], DEFAULT_LANGUAGE=[us_english], CHECK_EXPIRATION=OFF, CHECK_POLICY=ON\n" +
                              "GO\n\n" +
                              "ALTER LOGIN [ffc_user] ENABLE\n" +
                              "GO\n\n" +
                              "GRANT ALTER ANY LOGIN TO [ffc_user]\n" +
                              "GO\n\n" +
                              "USE TormeTo\n\n" +
                              "CREATE USER [ffc_user] FOR LOGIN [ffc_user]\n" +
                              "EXEC sp_addrolemember 'db_owner', 'ffc_user'\n\n\n";
                            // Page rows are written as literal inserts so a new installation
                            // starts with the same page list.
                            string InsertPageDefaultValue = "";

                            using (DBEntity db = new DBEntity(DBConnectionString))
                            {
                                var pageList = db.Pages.ToList();
                                foreach (Pages page in pageList)
                                {
                                    // Booleans become 1 or 0 for the bit columns of the insert
                                    // text.
                                    int UserDefault = page.UserDefault ? 1 : 0;
                                    int AdminDefault = page.AdminDefault ? 1 : 0;
                                    int ResellerDefault = page.ResellerDefault ? 1 : 0;
                                    int CompanyDefault = page.CompanyDefault ? 1 : 0;
                                    // SqlEscape doubles single quotes, so "it's" is written as
                                    // 'it''s'; a null field turns into an empty quoted string
                                    // because concatenating null adds nothing.
                                    var pageInsert = "insert into Pages (pageID, ActionName, ControllerName, Description, Logo, dbo.Pages.[Group], UserDefault, AdminDefault, ResellerDefault, CompanyDefault, paramString) values (" +
                                    page.pageID + 
                                    ",'"+ SqlEscape(page.ActionName)+ "','"+ SqlEscape(page.ControllerName)+ "','"+ SqlEscape(page.Description)+ "','"+ SqlEscape(page.Logo)+ "','"+ SqlEscape(page.Group) +
                                    "',"+ UserDefault+ ","+ AdminDefault+ "," + ResellerDefault+ "," + CompanyDefault+ ",'" + SqlEscape(page.paramString) + "')\n";

                                    InsertPageDefaultValue += pageInsert;
                                }
                            }

                            string dbSchemaScriptPath = databaseScriptPath + "Database-Setup.txt";
                            ConsoleLog("|-> Writing DB schema creation script: " + dbSchemaScriptPath);
                            // CreateNew throws when the file already exists, so the Database
                            // folder must be empty at this point; the working folder is deleted
                            // after each run. UTF-16 with a byte order mark is written.
                            using (StreamWriter sw = new StreamWriter(new FileStream(dbSchemaScriptPath, FileMode.CreateNew, FileAccess.ReadWrite), Encoding.Unicode))

                            {
                                // Order matters: the login header first, then the table scripts,
                                // then the fixed Countries seed rows and the page inserts, which
                                // need those tables.
                                sw.WriteLine(schemeExistenceValidation);
                                sw.WriteLine(entireCommand);
                                sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Argentina','AR')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Bahrain','BR')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Chile','CL')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Colombia','CO')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Cyprus','CY')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Dominican Republic','DO')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Ecuador','EC')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Finland','FI')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('France','FR')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('India','IN')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Ireland','IE')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Italy','IT')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Lebanon','LB')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Malaysia','MY')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Mexico','MX')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Mongolia','MN')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Netherlands','NL')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Oman','OM')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Saudi Arabia','SA')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Singapore','SG')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Spain','ES')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('UK','GB')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('United Arab Emirates','AE')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Uruguay','UY')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Nigeria','NG')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Thailand','TH')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('New Zealand','NZ')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('South Africa','ZA')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('USA','US')");
    sw.WriteLine("insert into Countries (CountryName, CountryShortCode) values ('Vietnam','VN')");
                                sw.WriteLine(InsertPageDefaultValue);
                            }

                            //sp prepping
                            ConsoleLog("|-> Getting store procedures");
                            // Lists stored procedures of the application database by three-part
                            // name, leaving out names that start with "sp_", "xp_" or "ms_".
                            SqlCommand getStoreProcedureNameCmd = new SqlCommand("select specific_name from TormeTo.information_schema.routines where routine_type = 'PROCEDURE' and Left(Routine_Name, 3) NOT IN ('sp_', 'xp_', 'ms_')", con);
                            getStoreProcedureNameCmd.CommandTimeout = SQLCommandTimeout;

                            List<string> storedProceduresJunk = new List<string>();
                            using (SqlDataReader reader = getStoreProcedureNameCmd.ExecuteReader())
                            {

                                while (reader.Read())
                                {
                                    if (reader != null)
                                    {
                                        storedProceduresJunk.Add(reader["specific_name"].ToString());
                                    }
                                }
                            }

                            string storedProceduresScript = "";
                            foreach (string sp in storedProceduresJunk)
                            {
                                ConsoleLog("  |-> " + sp);
                                SqlCommand getStoreProcedureCmd = new SqlCommand("exec sp_helptext @objname", con);
                                // The name is bracket-quoted with any closing bracket doubled.
                                // Example: "a]b" is passed as "[a]]b]".
                                getStoreProcedureCmd.Parameters.AddWithValue("@objname", "[" + sp.Replace("]", "]]") + "]");
                                getStoreProcedureCmd.CommandTimeout = SQLCommandTimeout;
                                // sp_helptext returns the definition as a series of text rows,
                                // which are concatenated unchanged.
                                using (SqlDataReader reader = getStoreProcedureCmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        if (reader != null)
                                        {
                                            storedProceduresScript += reader["text"].ToString();
                                        }
                                    }
                                }
                                // Each procedure ends with a newline and "|||", the separator the
                                // installer splits on before running them one by one.
                                storedProceduresScript += "\n|||";
                            }
                            string storeProceduresScriptPath = databaseScriptPath + "Database-Store-Procedure.txt";
                            ConsoleLog("|-> Writing Store Procedures to file: " + storeProceduresScriptPath);
                            using (StreamWriter sw = new StreamWriter(new FileStream(storeProceduresScriptPath, FileMode.CreateNew, FileAccess.ReadWrite), Encoding.Unicode))
                            {
                                sw.Write(storedProceduresScript);
                            }
                            con.Close();
                        }

                        ConsoleLog("|- Compressing files");
                        string newZIPFileName = "";
                        if (CompilationMode == 0)
                        {
                            // Local time to the minute, so two builds in the same minute target
                            // the same zip name and the second CreateFromDirectory throws because
                            // the file exists.
                            newZIPFileName = "Installer-" + DateTime.Now.ToString("yyyyMMddHHmm") + ".ZIP";
                        }
                        else if(CompilationMode == 1)
                        {
                            newZIPFileName = "Installer-" + MigrationCompilationDateTime + ".ZIP";
                        }
                        ConsoleLog("|-> FFCCP ZIP name: " + newZIPFileName);
                        string newZIPDir = RCCPPATH + "RccpBackup\\InstallationShield\\";
                        Directory.CreateDirectory(newZIPDir);
                        string newZipFile = newZIPDir + newZIPFileName;
                        // With the base folder excluded, the zip root holds the working folder's
                        // contents directly: the application folder, the installer folder or
                        // files, the Database folder and Setup.bat.
                        ZipFile.CreateFromDirectory(rccpInstallers, newZipFile, CompressionLevel.Optimal, false);
                        ConsoleLog("  |-> Done compressing files");
                        ConsoleLog("|-> Cleaning up working directory");
                        if (Directory.Exists(rccpInstallers))
                        {
                            DeleteDirectory(new DirectoryInfo(rccpInstallers));
                        }
                        ConsoleLog("|-> Compilation done, output >" + newZipFile);
                    }
                    else
                    {
                        ConsoleLog("|-> Unable to find "+ ListingFile + " file");
                    }
                }
            }
            catch (Exception ex)
            {
                // The error goes into the log buffer, the partly built working folder is removed
                // and Enter is awaited, after which ConsoleOut still writes the log.
                ConsoleOutput += ex.Message + "\n\n" + ex.StackTrace;
                ConsoleLog("\n\n|-> Cleaning up working directory");
                if (Directory.Exists(rccpInstallers))
                {
                    DeleteDirectory(new DirectoryInfo(rccpInstallers));
                }
                ConsoleLog(ex.Message + "\n\n" + ex.StackTrace);
                Console.ReadLine();
            }

            ConsoleOut(ConsoleOutput, backupDateTime, RCCPPATH);
        }

        /// <summary>
        /// Deletes depth first: files of a folder, then each subfolder recursively, then the folder
        /// itself. Any exception is swallowed, so a locked file leaves the folder partly deleted
        /// without any message beyond the lines already logged.
        /// </summary>
        public static void DeleteDirectory(DirectoryInfo directoryInfo)
        {
            try
            {
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    ConsoleLog("    |-> Deleting file: " + fileInfo.FullName);
                    fileInfo.Delete();
                }
                foreach (DirectoryInfo subInfo in directoryInfo.GetDirectories())
                {
                    ConsoleLog("  |-> Deleting folder: " + subInfo);
                    DeleteDirectory(subInfo);
                }
                Directory.Delete(directoryInfo.FullName);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Writes the whole buffered console text to RccpBackup\InstallationShield\Log under the
        /// given root, named after the run stamp; a file of the same name is replaced, and any
        /// failure is ignored.
        /// </summary>
        public static void ConsoleOut(string output, string backupDateTime, string RCCPPATH)
        {
            try
            {
                string binDir = RCCPPATH + "RccpBackup\\InstallationShield\\Log\\";
                if (!Directory.Exists(binDir))
                {
                    Directory.CreateDirectory(binDir);
                }
                string consoleOutput = binDir + backupDateTime + "-log.txt";
                if (File.Exists(consoleOutput))
                {
                    File.Delete(consoleOutput);
                }
                using (StreamWriter sw = File.AppendText(consoleOutput))
                {
                    sw.Write(output);
                }
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Keeps only the latest status for a method: all four status files are deleted, then isTry
        /// picks one to write, 1 for success, 0 for failure with message and stack trace, 2 for
        /// success-with-exception (only for "ffccp-update") and 3 for processing. Any other value
        /// leaves no status file. All errors are ignored.
        /// </summary>
        public static void LogWriter(string ProjectRootDir, string method, int isTry, ExceptionVM ex)
        {
            try
            {
                if (!Directory.Exists(ProjectRootDir))
                {
                    Directory.CreateDirectory(ProjectRootDir);
                }
                string logSuccessPath = ProjectRootDir + "log-" + method + "-success.txt";
                string logSuccessExceptionPath = ProjectRootDir + "log - " + method + "-success-exception.txt";
                string logFailedPath = ProjectRootDir + "log-" + method + "-failed.txt";
                string logProcssingPath = ProjectRootDir + "log-" + method + "-processing.txt";

                if (File.Exists(logSuccessPath))
                {
                    File.Delete(logSuccessPath);
                }
                if (File.Exists(logSuccessExceptionPath))
                {
                    File.Delete(logSuccessExceptionPath);
                }
                if (File.Exists(logFailedPath))
                {
                    File.Delete(logFailedPath);
                }
                if (File.Exists(logProcssingPath))
                {
                    File.Delete(logProcssingPath);
                }

                if (isTry == 1)
                {
                    using (StreamWriter sw = File.AppendText(logSuccessPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
                else if (isTry == 0)
                {
                    using (StreamWriter sw = File.AppendText(logFailedPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.Message);
                        sw.WriteLine(ex.StackTrace);
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
                else if (isTry == 2)
                {
                    if (method == "ffccp-update")
                    {
                        using (StreamWriter sw = File.AppendText(logSuccessExceptionPath))
                        {
                            sw.WriteLine(System.DateTime.Now.ToString());
                            sw.WriteLine(ex.ExtraInformation);
                            sw.WriteLine(ex.StackTrace);

                        }
                    }
                }
                else if (isTry == 3)
                {
                    using (StreamWriter sw = File.AppendText(logProcssingPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors each message to the console and to the buffer that ConsoleOut saves; the return
        /// value is always an empty string.
        /// </summary>
        public static string ConsoleLog(string output)
        {
            ConsoleOutput += output + "\n";
            Console.WriteLine(output);
            return "";
        }

        /// <summary>
        /// Scales a byte count by powers of 1024 and picks the matching suffix. Example: 1536 gives
        /// 1536 / 1024 = 1.5 and "1.5 KB".
        /// </summary>
        public static string SizeSuffix(Int64 value, int decimalPlaces = 1)
        {
            // Only the decimal places are range-checked; the magnitude is bounded by the largest
            // value an Int64 can hold, which stays within the suffix table.
            if (decimalPlaces < 0) { throw new ArgumentOutOfRangeException("decimalPlaces"); }
            // Negative values are formatted from their absolute value with one decimal place,
            // whatever decimalPlaces was requested.
            if (value < 0) { return "-" + SizeSuffix(-value, 1); }
            // Zero is handled apart because the logarithm of 0 is negative infinity and cannot
            // give a magnitude.
            if (value == 0) { return string.Format("{0:n" + decimalPlaces + "} bytes", 0); }

            // mag is 0 for bytes, 1 for KB, 2, for MB, 3 for GB, 4 for TB, etc.
            int mag = (int)Math.Log(value, 1024);

            // 1L << (mag * 10) == 2 ^ (10 * mag) 
            // [i.e. the number of bytes in the unit corresponding to mag]
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            // make adjustment when the value is large enough that
            // it would round up to 1000 or more
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000)
            {
                mag += 1;
                adjustedSize /= 1024;
            }

            // After the bump above, 1,024,000 bytes, which is 1000.0 KB, is shown as "1.0 MB"
            // instead.
            return string.Format("{0:n" + decimalPlaces + "} {1}",
                adjustedSize,
                SizeSuffixes[mag]);
        }

        /// <summary>
        /// Builds a fixed 100-character bar: percentage 37 gives 37 equals signs and 63 spaces
        /// between brackets. Values of 100 or more fill the bar and values of 0 or less leave it
        /// blank.
        /// </summary>
        public static string Progress(int percentage)
        {
            var result = "[";
            for (int i = 0; i < 100; i++)
            {
                if (i < percentage)
                {
                    result += "=";
                }
                else
                {
                    result += " ";
                }
            }
            result += "]";
            return result;
        }

        /// <summary>
        /// Copies files of a folder first, then recurses into its subfolders, creating target
        /// folders as needed. Files are copied without overwrite, and each copy advances the shared
        /// counter against TotalFileCount to redraw the progress bar on one console line.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.  
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
                CopiedFileCount++;

                int percentage = (CopiedFileCount) * 100 / (TotalFileCount);
                Console.Write("\r{0}", Progress(percentage));
            }

            // If copying subdirectories, copy them and their contents to new location.  
            if (copySubDirs)
            {
                // Only an installer run copying into the PredictiveAnalytics target handles
                // subfolders differently, dropping the platform folder from the target path.
                if (destDirName.Contains("\\Superbug\\PredictiveAnalytics") && CompilationMode == 3)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        MachinePlatform = "32bit";
                        if (MachinePlatform == "64bit")
                        {
                            string temppath = Path.Combine(destDirName, subdir.Name).Replace("\\x64", "");
                            DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                        }
                        else if (MachinePlatform == "32bit")
                        {
                            // Removing "\x86" flattens that build into its parent:
                            // "...\PredictiveAnalytics\x86" becomes "...\PredictiveAnalytics",
                            // while "...\x64" keeps its name.
                            string temppath = Path.Combine(destDirName, subdir.Name).Replace("\\x86", "");
                            DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                        }
                    }
                }
                else
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
        }

        public static int GetIISVersion()
        {
            // The registry value is a DWORD, so the cast to int holds; an absent key makes
            // OpenSubKey return null and the GetValue call throws, which ends the run through
            // Main's outer catch.
            return (int)Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters").GetValue("MajorVersion");
        }

        /// <summary>
        /// Creates the pool and commits it in one ServerManager session disposed at the end. The
        /// pool starts automatically and runs as LocalSystem. A pool that already exists makes this
        /// throw, and Main then prints the settings for creating it by hand.
        /// </summary>
        private static void CreateAppPool(string poolname, bool enable32bitOn64, ManagedPipelineMode mode, string runtimeVersion = "v4.0")
        {
            using (ServerManager serverManager = new ServerManager())
            {
                ApplicationPool pool = serverManager.ApplicationPools.Add(poolname);

                pool.ManagedRuntimeVersion = runtimeVersion;
                pool.Enable32BitAppOnWin64 = true;
                pool.ManagedPipelineMode = mode;
                pool.AutoStart = true;
                pool.ProcessModel.IdentityType = ProcessModelIdentityType.LocalSystem;

                serverManager.CommitChanges();
            }
        }

        private static void CreateIISWebsite(string websiteName, string hostname, string phyPath, string appPool, string hostURL)
        {
            ServerManager serverManager = new ServerManager();
            // IIS binding text is address, port and host header separated by colons, with an empty
            // host header here. Example: "myhost:8873" gives "myhost:8873:", and "myhost" with no
            // port gives "myhost:80:".
            var hostURLPort = (!hostURL.Contains(":")) ? hostURL + ":80:" : hostURL + ":";
            serverManager.Sites.Add(websiteName, "http", hostURLPort, phyPath); //hostname is deprecated in 14 onwards, so to avoid conflict, they are removed from parameters.
            serverManager.Sites[websiteName].ApplicationDefaults.ApplicationPoolName = appPool;

            // The default pool for new applications is set and every existing application of the
            // new site, its root included, is moved to the same pool before one commit.
            foreach (Microsoft.Web.Administration.Application app in serverManager.Sites[websiteName].Applications)
            {
                app.ApplicationPoolName = appPool;
            }
            serverManager.CommitChanges();
        }

        /// <summary>
        /// Repeats the prompt until the trimmed input passes. An empty list accepts any non-empty
        /// text, a non-empty list requires an exact, case-sensitive match, and Nullable true also
        /// lets an empty answer through. Example: with "y" and "n" allowed, " Y " is trimmed to
        /// "Y", fails the match and prints "Invalid input".
        /// </summary>
        private static string GetInput(string Prompt, string[] AcceptableInput, bool Nullable = false)
        {
            string stdIn = "";       // declare stdIn to avoid error in exit check
            bool InputVerdict = false;  // assume input is wrong, check later
            bool InputVerdict2 = true;  // assume input is right, check to avoid repeat asking


            do
            {
                InputVerdict2 = true;    // assume input is right at first
                Console.Write(Prompt);
                stdIn = Console.ReadLine().Trim();
                InputVerdict = ((AcceptableInput.Length == 0 && stdIn != "") || AcceptableInput.Contains(stdIn) || (Nullable && stdIn == "") ? true : false);

                if (Nullable && !InputVerdict)
                {
                    Console.WriteLine("Invalid input, please try again");
                    InputVerdict2 = false;
                }
                else if ((!Nullable && string.IsNullOrEmpty(stdIn)) || !InputVerdict)
                {
                    Console.WriteLine((string.IsNullOrEmpty(stdIn) ? "Empty " : "Invalid ") + "input, please try again");
                    InputVerdict2 = false;
                }
            } while (!InputVerdict2);
            return stdIn;
        }

        private static string SqlEscape(string value)
        {
            // Doubling single quotes keeps values inside the quoted literals of the generated
            // insert text. Example: "it's" becomes "it''s"; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        //hashing method
        private static string GenerateSalt()
        {
            // Thirty-two random bytes, none of them zero, are decoded as UTF-8 text and stored as
            // the user's salt, which HashPassword appends to the password.
            byte[] saltBytes = new byte[32];
            using (var provider = new RNGCryptoServiceProvider())
            {
                provider.GetNonZeroBytes(saltBytes);
            }
            var salt = Encoding.UTF8.GetString(saltBytes);
            return salt;
        }
        private static string HashPassword(User user)
        {
            // The password with its salt appended goes through SHA-512, and that result through
            // SHA-256, both via Crypto.ToSHA; the second result is what gets stored.
            var pre1Password = Crypto.ToSHA(user.Password + user.Salt, Crypto.SHA_Type.SHA_512);
            var password = Crypto.ToSHA(pre1Password, Crypto.SHA_Type.SHA_256);
            return password;
        }

        private static bool IsPortAvailable(int portNumber)
        {
            ConsoleLog("Getting the list of active ports on this machine...");
            // Netstat rows with an empty port are dropped before conversion; the same port used by
            // several rows simply appears several times.
            List<int> strList = GetNetStatPorts().Where(w => w.port_number != null && w.port_number != "").Select(s => Convert.ToInt32(s.port_number)).ToList();
            // Only the log wording depends on the count: one port reads "1 port found", anything
            // else "ports".
            string portPlural = strList.Count > 1 ? " ports" : " port";
            ConsoleLog(strList.Count.ToString() + portPlural + " found");
            ConsoleLog("Checking port availability...");
            if (!strList.Contains(portNumber))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs netstat with all endpoints, numeric addresses and owning process ids, and reads
        /// standard output and then standard error in full. Each row is split on whitespace;
        /// leading spaces leave token 0 empty, so the protocol sits in token 1 and the local
        /// address in token 2. Any exception is printed and the list built so far is returned.
        /// </summary>
        public static List<Port> GetNetStatPorts()
        {
            var Ports = new List<Port>();

            try
            {
                using (Process p = new Process())
                {

                    ProcessStartInfo ps = new ProcessStartInfo();
                    ps.Arguments = "-a -n -o";
                    ps.FileName = "netstat.exe";
                    ps.UseShellExecute = false;
                    ps.WindowStyle = ProcessWindowStyle.Hidden;
                    ps.RedirectStandardInput = true;
                    ps.RedirectStandardOutput = true;
                    ps.RedirectStandardError = true;

                    p.StartInfo = ps;
                    p.Start();

                    StreamReader stdOutput = p.StandardOutput;
                    StreamReader stdError = p.StandardError;

                    string content = stdOutput.ReadToEnd() + stdError.ReadToEnd();

                    //Get The Rows
                    string[] rows = Regex.Split(content, "\r\n");
                    foreach (string row in rows)
                    {
                        //Split into tokens
                        string[] tokens = Regex.Split(row, "\\s+");
                        if (tokens.Length > 4)
                        {
                            if (tokens[1].Equals("UDP") ||
                                tokens[1].Equals("TCP"))
                            {
                                // Bracketed IPv6 addresses are swapped for a fixed marker address
                                // so the port is still after the first colon, and the marker later
                                // labels the row as v6. Example: "[::]:135" becomes marker, colon,
                                // "135", giving port "135" and protocol "TCPv6".
                                string localAddress = Regex.Replace(tokens[2], @"\[(.*?)\]", "1.1.1.1");
                                Ports.Add(new Port
                                {
                                    protocol = localAddress.Contains("1.1.1.1") ? String.Format("{0}v6", tokens[1]) : String.Format("{0}v4", tokens[1]),
                                    port_number = localAddress.Split(':')[1],
                                    process_name = tokens[1] == "UDP" ? LookupProcess(Convert.ToInt32(tokens[4])) : LookupProcess(Convert.ToInt32(tokens[5]))
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }

            return Ports;
        }
        public static string LookupProcess(int pid)
        {
            // Process names are read only for the display name; a process that has ended or cannot
            // be read gives "-".
            try { return Process.GetProcessById(pid).ProcessName; }
            catch (Exception) { return "-"; }
        }

        /// <summary>
        /// Same status-file logic as the overload above, but always writes into the executable's
        /// folder; GetModuleConfig uses this overload.
        /// </summary>
        public static void LogWriter(string method, int isTry, ExceptionVM ex)
        {
            try
            {
                if (!Directory.Exists(ProjectRootDir))
                {
                    Directory.CreateDirectory(ProjectRootDir);
                }
                string logSuccessPath = ProjectRootDir + "log-" + method + "-success.txt";
                string logSuccessExceptionPath = ProjectRootDir + "log - " + method + "-success-exception.txt";
                string logFailedPath = ProjectRootDir + "log-" + method + "-failed.txt";
                string logProcssingPath = ProjectRootDir + "log-" + method + "-processing.txt";

                if (File.Exists(logSuccessPath))
                {
                    File.Delete(logSuccessPath);
                }
                if (File.Exists(logSuccessExceptionPath))
                {
                    File.Delete(logSuccessExceptionPath);
                }
                if (File.Exists(logFailedPath))
                {
                    File.Delete(logFailedPath);
                }
                if (File.Exists(logProcssingPath))
                {
                    File.Delete(logProcssingPath);
                }

                if (isTry == 1)
                {
                    using (StreamWriter sw = File.AppendText(logSuccessPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
                else if (isTry == 0)
                {
                    using (StreamWriter sw = File.AppendText(logFailedPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.Message);
                        sw.WriteLine(ex.StackTrace);
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
                else if (isTry == 2)
                {
                    if (method == "ffccp-update")
                    {
                        using (StreamWriter sw = File.AppendText(logSuccessExceptionPath))
                        {
                            sw.WriteLine(System.DateTime.Now.ToString());
                            sw.WriteLine(ex.ExtraInformation);
                            sw.WriteLine(ex.StackTrace);

                        }
                    }
                }
                else if (isTry == 3)
                {
                    using (StreamWriter sw = File.AppendText(logProcssingPath))
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(ex.ExtraInformation);
                    }
                }
            }
            catch
            {
            }
        }

        private static string WriteToFile(string FileName, string FileContent, string FileExtension, string Destination)
        {
            // The full path is the destination folder, name, a dot and extension joined as given,
            // so the folder must end with a backslash. Example: "C:\W\" with "Web" and "config"
            // gives "C:\W\Web.config".
            string FilePath = Destination + FileName + "." + FileExtension;
            try
            {
                // Deleting first and then appending makes the call a full replacement; any error
                // is swallowed and the path is returned anyway.
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                using (StreamWriter sw = File.AppendText(FilePath))
                {
                    sw.Write(FileContent);
                }
            }
            catch (Exception)
            {
                //error in writing
            }
            return FilePath;
        }

        private static ModuleConfig GetModuleConfig(string moduleName, string defaultConfigSetting = "")
        {
            string method = "GetModuleConfig";
            ExceptionVM exMsg = new ExceptionVM();
            exMsg.Message = "";
            exMsg.StackTrace = "";
            exMsg.ExtraInformation = "";
            ModuleConfig result = new ModuleConfig();
            // The settings file sits in RccpBackup\Tools under the source root and is named after
            // ProjectName, so both fields must be initialized before this runs during type
            // initialization.
            string configFilePath = RCCPPATH + "RccpBackup\\Tools\\" + ProjectName + "-ModuleConfig.json";

            try
            {
                // The processing status is written first and replaced by success or failure at the
                // end, leaving a processing file only when the method stops between the two.
                LogWriter(method, 3, exMsg);
                if (!File.Exists(configFilePath))
                {
                    // A missing file is created empty; deserializing empty text gives null, which
                    // the next step turns into an empty list.
                    using(File.AppendText(configFilePath))
                    {
                    }
                }

                string jsonData = File.ReadAllText(configFilePath);
                List<ModuleConfig> moduleConfigDesearilize = JsonConvert.DeserializeObject<List<ModuleConfig>>(jsonData) == null ? new List<ModuleConfig>() : JsonConvert.DeserializeObject<List<ModuleConfig>>(jsonData);

                // Modules are matched by exact name; Find returns null when none matches, which
                // triggers the default entry below.
                result = moduleConfigDesearilize != null ? moduleConfigDesearilize.Find(f => f.ModuleName == moduleName) : new ModuleConfig();

                //insert default value if no value in json found for specified module
                if (result == null)
                {
                    ModuleConfig newModuleConfig = new ModuleConfig();
                    newModuleConfig.ModuleName = moduleName;
                    if (string.IsNullOrEmpty(defaultConfigSetting))  //if no default config is provided
                    {
                        newModuleConfig.IsEnabled = true;
                        newModuleConfig.StartInterval = 30000;
                        newModuleConfig.RepeatInterval = 900000;
                    }
                    else //if default config is provided
                    {
                        // The default string holds enabled flag, start seconds, repeat seconds and
                        // value; seconds are turned into milliseconds. Example: "true|0|0|300"
                        // gives enabled, start 0, repeat 0 and value "300".
                        newModuleConfig.IsEnabled = Convert.ToBoolean(defaultConfigSetting.Split('|')[0]);
                        newModuleConfig.StartInterval = Convert.ToInt64(defaultConfigSetting.Split('|')[1])*1000;
                        newModuleConfig.RepeatInterval = Convert.ToInt64(defaultConfigSetting.Split('|')[2])*1000;
                        newModuleConfig.Value = defaultConfigSetting.Split('|')[3];
                    }

                    // The new default entry is added to the list and the whole list is written
                    // back, so later runs find it in the file.
                    moduleConfigDesearilize.Add(newModuleConfig);
                    var moduleConfigSerialize = JsonConvert.SerializeObject(moduleConfigDesearilize);
                    File.WriteAllText(configFilePath, moduleConfigSerialize);

                    result = newModuleConfig;
                }
                LogWriter(method, 1, exMsg);
            }
            catch (Exception ex)
            {
                exMsg.Message = ex.Message;
                exMsg.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                LogWriter(method, 0, exMsg);
            }
            // On any exception the result is the fresh ModuleConfig created at the start, with a
            // failure status logged.
            return result;
        }

        public static System.Configuration.Configuration ReadConfigFile(string configFilePath)
        {
            try
            {
                // Opens the file as a mapped executable configuration; any exception is turned
                // into null, so callers must test for null before use.
                return System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = configFilePath }, System.Configuration.ConfigurationUserLevel.None);
            }
            catch (Exception)
            {
                return null;
            }
        }


    }
}
