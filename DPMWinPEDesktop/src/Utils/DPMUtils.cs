/*
 * Helpers used across the program: they turn packet classes into and out of their marshalled
 * bytes, and they launch child processes. RunPsScript feeds one command line to cmd.exe through
 * standard input, RunPsCommand passes its text as powershell.exe arguments, and RunExe starts a
 * program resolved against the application folder. All of them wait for the child to exit with no
 * overall time limit. The variants with a ref string return the child's standard output, read
 * while the child runs.
 */
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using log4net;

namespace DPMWinPEDesktop.Utils
{
    public class DPMUtils
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Copies obj into a new array sized by Marshal.SizeOf, so the bytes follow the declared
        /// StructLayout; a DPMPacket_Brcomc_Header, for example, gives 16 bytes.
        /// </summary>
        static public byte[] Struct2Bytes<T>(T obj)
        {
            byte[] bytes = new byte[Marshal.SizeOf(obj)];
            
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                IntPtr structPtr = handle.AddrOfPinnedObject();
                Marshal.StructureToPtr(obj, structPtr, true);
            }
            finally
            {
                handle.Free();
            }
            
            return bytes;
        }

        /// <summary>
        /// Reads a T from the start of bytes. The array must hold at least Marshal.SizeOf(T) bytes;
        /// bytes beyond that are ignored.
        /// </summary>
        static public T Bytes2Struct<T>(byte[] bytes)
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Runs one command through cmd.exe and discards the outcome: the exit code is never read,
        /// and any exception is rethrown to the caller.
        /// </summary>
        static public void RunPsScript(string command)
        {
            Process moveDataProcess = new Process();

            try
            {
                moveDataProcess.StartInfo.FileName = "cmd.exe";
                moveDataProcess.StartInfo.UseShellExecute = false;
                moveDataProcess.StartInfo.RedirectStandardInput = true;
                moveDataProcess.StartInfo.RedirectStandardOutput = false;
                moveDataProcess.StartInfo.RedirectStandardError = true;
                moveDataProcess.StartInfo.CreateNoWindow = true;
                moveDataProcess.StartInfo.ErrorDialog = false;
                moveDataProcess.Start();
                moveDataProcess.BeginErrorReadLine();
                // The command is typed into cmd's standard input and followed by exit, so cmd runs
                // that single line and then ends instead of waiting for more input.
                moveDataProcess.StandardInput.WriteLine(command);
                moveDataProcess.StandardInput.WriteLine("exit");

                // Waits in 30-second slices until the process ends. There is no overall limit, so
                // a command that never finishes blocks the caller.
                while (!moveDataProcess.HasExited)
                {
                    moveDataProcess.WaitForExit(30000);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                moveDataProcess.Close();
                moveDataProcess.Dispose();
            }
        }

        /// <summary>
        /// Starts cmd.exe the same way as the other overload, but captures standard output and maps
        /// the result. It returns 0 when cmd exits with 0 and -1 otherwise, so exit code 2 also
        /// returns -1 and the real code appears only in the debug log. Failures are wrapped in a
        /// new exception that keeps the original as its inner exception.
        /// </summary>
        static public int RunPsScript(string command, ref string redirectStandard)
        {
            Process moveDataProcess = new Process();

            try
            {
                moveDataProcess.StartInfo.FileName = "cmd.exe";
                moveDataProcess.StartInfo.UseShellExecute = false;
                moveDataProcess.StartInfo.RedirectStandardInput = true;
                moveDataProcess.StartInfo.RedirectStandardOutput = true;
                moveDataProcess.StartInfo.RedirectStandardError = true;
                moveDataProcess.StartInfo.CreateNoWindow = true;
                moveDataProcess.StartInfo.ErrorDialog = false;
                moveDataProcess.Start();
                moveDataProcess.StandardInput.WriteLine(command);
                moveDataProcess.StandardInput.WriteLine("exit");
                moveDataProcess.BeginErrorReadLine();

                // Output is collected while the process runs, one line at a time with
                // Environment.NewLine appended, so a non-empty result always ends with a newline.
                redirectStandard = string.Empty;

                while(! moveDataProcess.StandardOutput.EndOfStream)
                {
                    redirectStandard += moveDataProcess.StandardOutput.ReadLine() + Environment.NewLine;
                }

                while (!moveDataProcess.HasExited)
                {
                    moveDataProcess.WaitForExit(30000);
                }
                log.Debug(moveDataProcess.StartInfo.FileName + " exit with:" + moveDataProcess.ExitCode);

                if(moveDataProcess.ExitCode == 0)
                {
                    return moveDataProcess.ExitCode;
                }

                return -1;
            }
            catch (Exception ex)
            {
                throw new Exception("system error：", ex);
            }
            finally
            {
                moveDataProcess.Close();
                moveDataProcess.Dispose();
            }          
        }

        //Execute powershell command and return
        static public int RunPsCommand(string command, ref string redirectStandard)
        {
            // Starts powershell.exe with command as its argument string instead of typing it into
            // a shell, so quoting must suit PowerShell's command-line parsing. Standard input is
            // redirected but nothing is written to it. The 0 or -1 result and the
            // output capture match the capturing RunPsScript.
            Process moveDataProcess = new Process();

            try
            {
                moveDataProcess.StartInfo.FileName = "powershell.exe";
                
                //Arguments property was used executables
                moveDataProcess.StartInfo.Arguments = command;
                moveDataProcess.StartInfo.UseShellExecute = false;
                moveDataProcess.StartInfo.RedirectStandardInput = true;
                moveDataProcess.StartInfo.RedirectStandardOutput = true;
                moveDataProcess.StartInfo.RedirectStandardError = true;
                moveDataProcess.StartInfo.CreateNoWindow = true;
                moveDataProcess.StartInfo.ErrorDialog = false;

                moveDataProcess.Start();
                moveDataProcess.BeginErrorReadLine();

                redirectStandard = string.Empty;

                while(! moveDataProcess.StandardOutput.EndOfStream)
                {
                    redirectStandard += moveDataProcess.StandardOutput.ReadLine() + Environment.NewLine;
                }

                while (!moveDataProcess.HasExited)
                {
                    moveDataProcess.WaitForExit(30000);
                }
                log.Debug(moveDataProcess.StartInfo.FileName + " exit with:" + moveDataProcess.ExitCode);

                if(moveDataProcess.ExitCode == 0)
                {
                    return moveDataProcess.ExitCode;
                }

                return -1;
            }
            catch (Exception ex)
            {
                throw new Exception("system error：", ex);
            }
            finally
            {
                moveDataProcess.Close();
                moveDataProcess.Dispose();
            }          
        }

        /// <summary>
        /// Starts the program at filePath, with its working directory set to the program's own
        /// folder, and waits with no time limit. It returns the raw exit code. The argument checks
        /// throw plain exceptions before any process exists, while failures during the run are
        /// wrapped as system errors.
        /// </summary>
        static public int RunExe(string filePath, string argument)
        {
            //Get current directory
            string sPath = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(sPath))
            {
                //No necessary to log the message.
                throw new Exception("Get current path failed.");
            }

            if (string.IsNullOrEmpty(filePath))
            {
                //No necessary to log the message.
                throw new Exception("FilePath is empty.");
            }
            // Path.Combine returns filePath unchanged when it is already rooted, so an absolute
            // path skips the application folder. A relative name such as "GetDPMServerIP.exe"
            // becomes BaseDirectory plus that name.
            filePath = Path.Combine(sPath, filePath);

            if (! File.Exists(filePath))
            {
                //No necessary to log the message.
                throw new Exception(filePath + " is not exist.");
            }

            string fileDir = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(fileDir))
            {
                //No necessary to log the message.
                throw new Exception("Get Directory failed.");
            }

            Process process = new Process();            

            try
            {
                // UseShellExecute keeps its .NET Framework default of true, so the program is
                // started through the shell, where WindowStyle Hidden applies and CreateNoWindow
                // does not.
                process.StartInfo.FileName = filePath;
                process.StartInfo.WorkingDirectory = fileDir;
                process.StartInfo.Arguments = argument;
                process.StartInfo.ErrorDialog = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.RedirectStandardOutput = false;
                process.StartInfo.RedirectStandardInput = false;
                process.StartInfo.RedirectStandardError = false;
                process.EnableRaisingEvents = true;            

                process.Start(); 

                process.WaitForExit();

                log.Debug(process.StartInfo.FileName + " exit with:" + process.ExitCode);

                return process.ExitCode;
            }
            catch (Exception ex)
            {
                throw new Exception("system error：", ex);
            }
            finally
            {
                process.Close();
                process.Dispose();
            } 
        }

        /// <summary>
        /// Uses the same path resolution and checks as the other RunExe. It also captures standard
        /// output into redirectStandard while the process runs and returns the exit code
        /// unchanged, nonzero codes included.
        /// </summary>
        static public int RunExe(string filePath, string argument, ref string redirectStandard)
        {
            //Get current directory
            string sPath = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(sPath))
            {
                //No necessary to log the message.
                throw new Exception("Get current path failed.");
            }

            if (string.IsNullOrEmpty(filePath))
            {
                //No necessary to log the message.
                throw new Exception("FilePath is empty.");
            }
            filePath = Path.Combine(sPath, filePath);

            if (!File.Exists(filePath))
            {
                //No necessary to log the message.
                throw new Exception(filePath + " is not exist.");
            }

            string fileDir = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(fileDir))
            {
                //No necessary to log the message.
                throw new Exception("Get Directory failed.");
            }

            Process process = new Process();

            try
            {
                process.StartInfo.FileName = filePath;
                process.StartInfo.WorkingDirectory = fileDir;
                process.StartInfo.Arguments = argument;
                process.StartInfo.ErrorDialog = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Redirecting output requires UseShellExecute to be false, so this overload,
                // unlike the first, starts the program directly.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = false;
                process.StartInfo.RedirectStandardError = true;
                process.EnableRaisingEvents = true;

                process.Start();
                process.BeginErrorReadLine();

                redirectStandard = string.Empty;

                while (!process.StandardOutput.EndOfStream)
                {
                    redirectStandard += process.StandardOutput.ReadLine() + Environment.NewLine;
                }

                process.WaitForExit();

                log.Debug(process.StartInfo.FileName + " exit with:" + process.ExitCode);

                return process.ExitCode;
            }
            catch (Exception ex)
            {
                throw new Exception("system error：", ex);
            }
            finally
            {
                process.Close();
                process.Dispose();
            }
        }
    }
}
