// Stand-in for the Flurry analytics SDK (a remote analytics service: not rebuilt). It prints each
// session and event as a line instead of sending it.
using System;
using System.Collections.Generic;

namespace Analytics
{
	public enum LogLevel { All }

	public interface IAnalytics
	{
		void SetLogLevel(LogLevel level);
		void StartSession(string iosApiKey, string androidApiKey);
		void LogEvent(string eventName);
		void LogEvent(string eventName, Dictionary<string, string> parameters);
	}

	public sealed class Flurry : IAnalytics
	{
		static readonly Flurry instance = new Flurry();

		public static Flurry Instance { get { return instance; } }

		public void SetLogLevel(LogLevel level) { }

		public void StartSession(string iosApiKey, string androidApiKey) { Console.WriteLine("[analytics] session started"); }

		public void LogEvent(string eventName) { Console.WriteLine("[analytics] " + eventName); }

		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> p in parameters) pairs.Add(p.Key + "=" + p.Value);
			Console.WriteLine("[analytics] " + eventName + " " + string.Join(" ", pairs));
		}
	}
}
