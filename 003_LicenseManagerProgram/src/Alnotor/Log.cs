/*
 * Writes lines stamped with the local time to log.txt in the program's base directory. Every Write
 * overload and LockTimeout end in Write(string). That method holds one shared lock, so threads of
 * this process append whole lines one at a time.
 */
using System;
using System.IO;

namespace Alnotor
{
	/// <summary>
	/// Appends dated lines to the log file beside the program.
	/// </summary>
	public static class Log
	{
		public enum LogType
		{
			Error
		}

		static readonly object syncRoot = new object();

		public static string FileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"); }
		}

		public static void Write(string message)
		{
			// A failing append, such as a locked or read-only file, throws to the caller; nothing
			// here catches it.
			lock (syncRoot)
				File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
		}

		public static void Write(string message, Exception exception)
		{
			Write(message + Environment.NewLine + exception);
		}

		[Obsolete("Write a message with the exception.")]
		public static void Write(Exception exception)
		{
			Write(exception.ToString());
		}

		[Obsolete("Write(string, Exception) takes the same.")]
		public static void Write(string message, Exception exception, LogType type)
		{
			Write(type + ": " + message, exception);
		}

		public static void LockTimeout(string message, Exception exception)
		{
			Write(message, exception);
		}
	}
}
