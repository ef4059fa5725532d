/*
 * Holds a user's profile: name strings, experience and level, current and maximum AP and BP, a
 * login hash, master and download version numbers, a password and a player id. LoadRawValue sets
 * every one of the fourteen fields from keyed values read through the DataReader base. All setters
 * are private, so within this class that method is the only path that changes them. The many Get,
 * Read and Fetch methods are aliases returning the same fields as the properties.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;

public class UserProfile2 : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string nickname;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int exp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int level;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int maxAp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int ap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int maxBp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string loginHash;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int masterVersion;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int downloadVersion;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string password;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string playerId;

	public uint UserId
	{
		get
		{
			return userId;
		}
		private set
		{
			userId = value;
		}
	}

	public string Nickname
	{
		get
		{
			return nickname;
		}
		private set
		{
			nickname = value;
		}
	}

	public string UserName
	{
		get
		{
			return userName;
		}
		private set
		{
			userName = value;
		}
	}

	public int Exp
	{
		get
		{
			return exp;
		}
		private set
		{
			exp = value;
		}
	}

	public int Level
	{
		get
		{
			return level;
		}
		private set
		{
			level = value;
		}
	}

	public int MaxAp
	{
		get
		{
			return maxAp;
		}
		private set
		{
			maxAp = value;
		}
	}

	public int Ap
	{
		get
		{
			return ap;
		}
		private set
		{
			ap = value;
		}
	}

	public int MaxBp
	{
		get
		{
			return maxBp;
		}
		private set
		{
			maxBp = value;
		}
	}

	public int Bp
	{
		get
		{
			return bp;
		}
		private set
		{
			bp = value;
		}
	}

	public string LoginHash
	{
		get
		{
			return loginHash;
		}
		private set
		{
			loginHash = value;
		}
	}

	public int MasterVersion
	{
		get
		{
			return masterVersion;
		}
		private set
		{
			masterVersion = value;
		}
	}

	public int DownloadVersion
	{
		get
		{
			return downloadVersion;
		}
		private set
		{
			downloadVersion = value;
		}
	}

	public string Password
	{
		get
		{
			return password;
		}
		private set
		{
			password = value;
		}
	}

	public string PlayerId
	{
		get
		{
			return playerId;
		}
		private set
		{
			playerId = value;
		}
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// Keys do not follow the property names: UserId reads "userID", Nickname reads
		// "userNickname", Ap reads "userAp" and PlayerId reads "playerID", so renaming a property
		// leaves the key it reads unchanged, and editing a key string changes which value lands in
		// the field.
		UserId = GetValue<uint>("userID");
		Nickname = GetValue<string>("userNickname");
		UserName = GetValue<string>("userName");
		Exp = GetValue<int>("exp");
		Level = GetValue<int>("level");
		// Maximum and current values are read separately, with no check here that Ap stays within
		// MaxAp or Bp within MaxBp; for example, Ap 120 with MaxAp 100 is stored exactly as given.
		MaxAp = GetValue<int>("userMaxAp");
		Ap = GetValue<int>("userAp");
		MaxBp = GetValue<int>("userMaxBp");
		Bp = GetValue<int>("userBp");
		LoginHash = GetValue<string>("loginHash");
		MasterVersion = GetValue<int>("masterVersion");
		DownloadVersion = GetValue<int>("downloadVersion");
		Password = GetValue<string>("password");
		PlayerId = GetValue<string>("playerID");
	}

	/// <summary>
	/// Leaves the strings null and the numbers 0 until LoadRawValue runs.
	/// </summary>
	public UserProfile2()
	{
	}

	public UserProfile2(object data)
		: base(data)
	{
	}

	/// <summary>
	/// GetUserId and ReadUserId both return the same field as UserId, holding whatever the last
	/// LoadRawValue set.
	/// </summary>
	public uint GetUserId()
	{
		return userId;
	}

	public uint ReadUserId()
	{
		return userId;
	}

	public string GetNickname()
	{
		return nickname;
	}

	public string ReadNickname()
	{
		return nickname;
	}

	public string GetUserName()
	{
		return userName;
	}

	public string ReadUserName()
	{
		return userName;
	}

	public int GetLevel()
	{
		return level;
	}

	public int GetLevelValue()
	{
		return level;
	}

	public int GetMaxAp()
	{
		return maxAp;
	}

	public int ReadAp()
	{
		return ap;
	}

	public int ReadMaxBp()
	{
		return maxBp;
	}

	public int GetMaxBp()
	{
		return maxBp;
	}

	public int ReadBp()
	{
		return bp;
	}

	public string GetLoginHash()
	{
		return loginHash;
	}

	public int ReadMasterVersion()
	{
		return masterVersion;
	}

	public int ReadDownloadVersion()
	{
		return downloadVersion;
	}

	public int FetchDownloadVersion()
	{
		return downloadVersion;
	}

	public string GetPassword()
	{
		return password;
	}

	public string ReadPlayerId()
	{
		return playerId;
	}

	public string GetPlayerId()
	{
		return playerId;
	}

	/// <summary>
	/// GetApValue, GetAp, ReadApAmount and ReadAp all return the same ap field; likewise
	/// GetDownloadVersion, ReadDownloadVersion and FetchDownloadVersion share downloadVersion.
	/// </summary>
	public int GetApValue()
	{
		return ap;
	}

	public int GetAp()
	{
		return ap;
	}

	public int ReadLevel()
	{
		return level;
	}

	public int GetDownloadVersion()
	{
		return downloadVersion;
	}

	public int ReadApAmount()
	{
		return ap;
	}

	public int GetBp()
	{
		return bp;
	}

	public int GetMasterVersion()
	{
		return masterVersion;
	}
}
