// Stand-in for the Account System plug-in's PHP/MySQL account server: an account table kept in
// accounts.json in a local folder. The folder is AS_Server.DataFolder, or else the environment
// variable AS_SERVER_DIR, or else "game-standins/accounts" under the user's local app data
// (the temp folder when there is none). No network address is used.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public static class AS_Server
{
	// The columns of an account row, as the registration form hands them out.
	static readonly string[] formFields = { "id", "username", "password", "custominfo", "isactive", "hopsave", "sweetsinssave" };

	static readonly object gate = new object();
	static string dataFolder;

	public static string DataFolder
	{
		get
		{
			if (string.IsNullOrEmpty(dataFolder))
			{
				dataFolder = Environment.GetEnvironmentVariable("AS_SERVER_DIR");
				if (string.IsNullOrEmpty(dataFolder))
				{
					string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
					dataFolder = Path.Combine(root, "game-standins", "accounts");
				}
			}
			return dataFolder;
		}
		set { dataFolder = value; }
	}

	public static string Login(string username, string password)
	{
		return Request(table =>
		{
			foreach (KeyValuePair<string, Dictionary<string, string>> row in table)
			{
				if (Value(row.Value, "username") == username && Value(row.Value, "password") == password)
					return row.Key;
			}
			return "Error: Invalid Username / Password";
		});
	}

	public static string RegistrationForm(AS_AccountInfo account)
	{
		AS_MySQLField[] fields = new AS_MySQLField[formFields.Length];
		for (int i = 0; i < formFields.Length; i++)
			fields[i] = new AS_MySQLField(formFields[i], string.Empty);
		account.fields = fields;
		return "Registration form downloaded";
	}

	public static string Register(AS_AccountInfo account)
	{
		return Request(table =>
		{
			Dictionary<string, string> row = Row(account);
			string username = Value(row, "username");
			if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(Value(row, "password")))
				return "Error: Username and password are required";
			int next = 1;
			foreach (KeyValuePair<string, Dictionary<string, string>> other in table)
			{
				if (Value(other.Value, "username") == username)
					return "Error: Username already exists";
				next = Math.Max(next, int.Parse(other.Key) + 1);
			}
			if (string.IsNullOrEmpty(Value(row, "isactive")))
				row["isactive"] = "1";
			table[next.ToString()] = row;
			Save(table);
			return "Registration successful";
		});
	}

	public static string Download(AS_AccountInfo account, int id)
	{
		return Request(table =>
		{
			Dictionary<string, string> row;
			if (!table.TryGetValue(id.ToString(), out row))
				return "Error: Account not found";
			List<AS_MySQLField> fields = new List<AS_MySQLField>();
			fields.Add(new AS_MySQLField("id", id.ToString()));
			foreach (KeyValuePair<string, string> field in row)
				fields.Add(new AS_MySQLField(field.Key, field.Value));
			account.fields = fields.ToArray();
			string info = Value(row, "custominfo");
			account.customInfo = string.IsNullOrEmpty(info) ? new AS_CustomInfo() : JsonSerializer.Deserialize<AS_CustomInfo>(info, jsonOptions);
			return "Account downloaded";
		});
	}

	public static string Upload(AS_AccountInfo account, int id)
	{
		return Request(table =>
		{
			Dictionary<string, string> row;
			if (!table.TryGetValue(id.ToString(), out row))
				return "Error: Account not found";
			foreach (KeyValuePair<string, string> field in Row(account))
				row[field.Key] = field.Value;
			Save(table);
			return "Account uploaded";
		});
	}

	// The account's fields (all but the id) with its custom info written into "custominfo".
	static Dictionary<string, string> Row(AS_AccountInfo account)
	{
		Dictionary<string, string> row = new Dictionary<string, string>();
		foreach (AS_MySQLField field in account.fields)
		{
			if (field.name.ToLower() != "id")
				row[field.name] = field.stringValue ?? string.Empty;
		}
		row["custominfo"] = JsonSerializer.Serialize(account.customInfo ?? new AS_CustomInfo(), jsonOptions);
		return row;
	}

	static string Value(Dictionary<string, string> row, string name)
	{
		string v;
		return row.TryGetValue(name, out v) ? v : null;
	}

	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

	static string FilePath { get { return Path.Combine(DataFolder, "accounts.json"); } }

	// Runs one request against the table read fresh from disk; a storage failure is answered as
	// an "Error: ..." message, as the server would.
	static string Request(Func<Dictionary<string, Dictionary<string, string>>, string> handle)
	{
		lock (gate)
		{
			try
			{
				Dictionary<string, Dictionary<string, string>> table = null;
				if (File.Exists(FilePath))
					table = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(FilePath));
				return handle(table ?? new Dictionary<string, Dictionary<string, string>>());
			}
			catch (Exception e)
			{
				return "Error: " + e.Message;
			}
		}
	}

	static void Save(Dictionary<string, Dictionary<string, string>> table)
	{
		Directory.CreateDirectory(DataFolder);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(table, new JsonSerializerOptions { WriteIndented = true }));
	}
}
