/*
 * Copies a directory tree. Files are written into the target, replacing any of the same name, and
 * each subfolder is copied by recursion. Files already in the target that the source lacks are
 * left alone.
 */
namespace CalneTia
{
    using System.IO;
    
    public class CopyDir
    {
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            // Only an identical path string skips the copy.
            if ( !sourceDirectory.Equals(targetDirectory) )
            {
               DirectoryInfo sourceDirectoryInfo = new DirectoryInfo(sourceDirectory);
               DirectoryInfo targetDirectoryInfo = new DirectoryInfo(targetDirectory);
               CopyAll(sourceDirectoryInfo, targetDirectoryInfo);
            }
        }
        
        private static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Check if the target directory exists, if not, create it.
            if (Directory.Exists(target.FullName) == false)
            {
                Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it’s new directory
            foreach ( FileInfo fi in source.GetFiles() )
            {
               // Each copied file is logged to the console.
               System.Console.WriteLine ( @"Copying {0}\{1}", target.FullName, fi.Name );
               fi.CopyTo ( System.IO.Path.Combine(target.ToString(), fi.Name), true );
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
               // CreateSubdirectory also returns the folder when it already exists, so a second
               // run merges into it.
               DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
               CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
