// Stand-in of Umeng's analytics SDK: no server is reached. Each reported event is one line on
// standard output; what the SDK keeps on the device (the super properties) is kept for real.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Umeng
{
	public class JSONNode
	{
		internal readonly JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		internal static JSONNode From(JsonNode node)
		{
			if (node is JsonObject obj)
			{
				return new JSONObject(obj);
			}
			return node == null ? null : new JSONNode(node);
		}

		public override string ToString()
		{
			return node.ToJsonString();
		}
	}

	public class JSONObject : JSONNode
	{
		internal JSONObject(JsonObject obj) : base(obj)
		{
		}

		internal JsonObject Object
		{
			get { return (JsonObject)node; }
		}

		// Text that is not a JSON object is an error.
		internal static JSONObject Parse(string json)
		{
			if (JsonNode.Parse(json) is JsonObject obj)
			{
				return new JSONObject(obj);
			}
			throw new JsonException("not a JSON object: " + json);
		}

		// Copies every key of source in; a key already here takes source's value.
		internal JSONObject Merge(JSONObject source)
		{
			foreach (var pair in source.Object.ToList())
			{
				Object[pair.Key] = pair.Value?.DeepClone();
			}
			return this;
		}
	}

	public class DplusAgent
	{
		static readonly JSONObject superProperties = new JSONObject(new JsonObject());

		static void Report(string call, string name, JSONObject properties)
		{
			JSONObject sent = new JSONObject(new JsonObject()).Merge(superProperties).Merge(properties);
			Console.WriteLine("[Umeng] " + call + " " + name + " " + sent);
		}

		public static void track(string eventName)
		{
			Report("track", eventName, new JSONObject(new JsonObject()));
		}

		public static void track(string eventName, JSONObject properties)
		{
			Report("track", eventName, properties);
		}

		public static void trackStr(string eventName, string propertiesStr)
		{
			Report("track", eventName, JSONObject.Parse(propertiesStr));
		}

		public static void registerSuperProperty(JSONObject properties)
		{
			superProperties.Merge(properties);
		}

		public static void registerSuperPropertyStr(string propertiesStr)
		{
			superProperties.Merge(JSONObject.Parse(propertiesStr));
		}

		public static void unregisterSuperProperty(string key)
		{
			superProperties.Object.Remove(key);
		}

		public static JSONNode getSuperProperty(string key)
		{
			return JSONNode.From(superProperties.Object[key]?.DeepClone());
		}

		public static JSONObject getSuperProperties()
		{
			return new JSONObject(new JsonObject()).Merge(superProperties);
		}

		public static void clearSuperProperties()
		{
			superProperties.Object.Clear();
		}

		public static void setFirstLaunchEvent(string[] keys)
		{
			Console.WriteLine("[Umeng] setFirstLaunchEvent " + JsonSerializer.Serialize(keys));
		}
	}

	public class Analytics
	{
		protected static void Report(string call, params object[] args)
		{
			Console.WriteLine("[Umeng] " + call + "(" + string.Join(", ", args.Select(arg => Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")");
		}
	}

	public class GA : Analytics
	{
		public enum PaySource
		{
			Store = 1,
			Card = 2,
			Wallet = 3,
		}

		public enum BonusSource
		{
			Game = 1,
			Gift = 2,
			Event = 3,
		}

		public static void SetUserLevel(int level)
		{
			Report("GA.SetUserLevel", level);
		}

		public static void StartLevel(string level)
		{
			Report("GA.StartLevel", level);
		}

		public static void FinishLevel(string level)
		{
			Report("GA.FinishLevel", level);
		}

		public static void FailLevel(string level)
		{
			Report("GA.FailLevel", level);
		}

		public static void Pay(double cash, int coin, double virtualCurrencyAmount)
		{
			Report("GA.Pay", cash, coin, virtualCurrencyAmount);
		}

		public static void Pay(double cash, PaySource source, double virtualCurrencyAmount)
		{
			Report("GA.Pay", cash, source, virtualCurrencyAmount);
		}

		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			Report("GA.Pay", cash, source, item, amount, price);
		}

		public static void Buy(string item, int amount, double price)
		{
			Report("GA.Buy", item, amount, price);
		}

		public static void Use(string item, int amount, double price)
		{
			Report("GA.Use", item, amount, price);
		}

		public static void Bonus(double coin, BonusSource source)
		{
			Report("GA.Bonus", coin, source);
		}

		public static void Bonus(string item, int amount, double price, BonusSource source)
		{
			Report("GA.Bonus", item, amount, price, source);
		}

		public static void ProfileSignIn(string userId)
		{
			Report("GA.ProfileSignIn", userId);
		}

		public static void ProfileSignIn(string userId, string provider)
		{
			Report("GA.ProfileSignIn", userId, provider);
		}

		public static void ProfileSignOff()
		{
			Report("GA.ProfileSignOff");
		}
	}
}
