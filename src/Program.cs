/*
 * Cleans up per-user data and then uninstalls a product. It deletes a database file and the
 * top-level .jpg, .pdf, .log and .dat files in a folder under APPDATA, then starts Windows
 * Installer and returns without waiting.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace uninst{
    
    static class Program
    {
    	[STAThread]
		static void Main(string[] args){
    		
    		string file=Environment.GetEnvironmentVariable("APPDATA")+"\\图联阅读\\data.db3";
    		string filepath=Environment.GetEnvironmentVariable("APPDATA")+"\\图联阅读";
    		FileInfo fi=new System.IO.FileInfo(file);
    		if(fi.Exists){
    			// Clearing attributes such as read-only first lets Delete succeed on a read-only
    			// file.
    			fi.Attributes=FileAttributes.Normal;
    			fi.Delete();
    		}
    		
    		if(Directory.Exists(filepath)){
    		// Only direct entries are listed, so files in subfolders stay in place, as do files
    		// with other extensions.
    		string[] entries = System.IO.Directory.GetFileSystemEntries(filepath);
			//遍历所有的文件和目录
			foreach (string file1 in entries)
			{
			    if (File.Exists(file1))
			    {
			    	FileInfo ff=new System.IO.FileInfo(file1);
			    	// The extension includes the dot, and lowercasing lets "A.JPG" match.
			    	if(ff.Extension.ToLower()==".jpg"){
			    		ff.Attributes=FileAttributes.Normal;
			    		ff.Delete();
			    	}
			    	if(ff.Extension.ToLower()==".pdf"){
			    		ff.Attributes=FileAttributes.Normal;
			    		ff.Delete();
			    	}
			    	if(ff.Extension.ToLower()==".log"){
			    		ff.Attributes=FileAttributes.Normal;
			    		ff.Delete();
			    	}
			    	if(ff.Extension.ToLower()==".dat"){
			    		ff.Attributes=FileAttributes.Normal;
			    		ff.Delete();
			    	}
			    	
			    }
			    
			}
    		}
    		
    		Process.Start(Environment.SystemDirectory+@"\msiexec.exe","/X {D6B3FFC6-C32F-4BF1-A7B8-B33FB01D6610}");
    	}
    }
}
