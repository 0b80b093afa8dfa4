/*
 * Places a desktop shortcut named IMHFit that launches ExeShell.exe from this program's folder and
 * shows IMHFit.exe's first icon, then starts IMHFit.exe if it can be found. Main builds the paths,
 * and CreateShortcut turns them into a .lnk file through the Windows Script Host COM object.
 */
using System;
using System.Diagnostics;
using System.IO;
using IWshRuntimeLibrary;

namespace RegNoahShell
{
    class Program
    {
        static void Main(string[] args)
        {
            var desktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            if (System.IO.File.Exists(desktopPath + @"\IMHFit"))
            {
                System.IO.File.Delete(desktopPath + @"\IMHFit");
            }
            var currentDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The paths are joined by plain concatenation, so ApplicationBase must end with a
            // separator, and the trailing ", 0" picks icon index 0 inside IMHFit.exe.
            CreateShortcut(desktopPath, "IMHFit", currentDirectory + "ExeShell.exe", "IMHFit", currentDirectory + "IMHFit.exe, 0");
            // IMHFit.exe in the working folder is started, else the one beside this program.
            var imhFit = System.IO.File.Exists("IMHFit.exe") ? "IMHFit.exe" : currentDirectory + "IMHFit.exe";
            if (System.IO.File.Exists(imhFit))
            {
                Process.Start(imhFit);
            }
        }

        public static void CreateShortcut(string directory, string shortcutName, string targetPath,
            string description = null, string iconLocation = null)
        {

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // For example, directory C:\Desk and name IMHFit give C:\Desk\IMHFit.lnk.
            string shortcutPath = Path.Combine(directory, string.Format(@"{0}.lnk", shortcutName));
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);//创建快捷方式对象

            shortcut.TargetPath = targetPath;//指定目标路径
            // A target of C:\App\ExeShell.exe starts in C:\App.
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);//设置起始位置
            shortcut.WindowStyle = 1;//设置运行方式，默认为常规窗口
            shortcut.Description = description;//设置备注
            shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;//设置图标路径
            shortcut.Save();//保存快捷方式
        }
    }
}
