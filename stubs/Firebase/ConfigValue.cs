// Stand-in for the Firebase Remote Config value: one setting read back as a string, a whole
// number or a bool, as the service converts it (a default of 120f reads as 120).
using System;
using System.Globalization;

namespace Firebase.RemoteConfig
{
	public struct ConfigValue
	{
		readonly string text;

		internal ConfigValue(object value)
		{
			if (value == null) text = string.Empty;
			else if (value is bool) text = (bool)value ? "true" : "false";
			else text = Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public string StringValue { get { return text ?? string.Empty; } }

		public long LongValue
		{
			get
			{
				long l;
				double d;
				if (long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
				if (double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (long)d;
				return 0;
			}
		}

		public bool BooleanValue
		{
			get
			{
				string s = StringValue.ToLowerInvariant();
				return s == "true" || s == "1";
			}
		}
	}
}
