/*
 * Holds seven unsigned values describing one level-up result, filled from a raw object by
 * LoadRawValue. LoadRawValue first hands the object to the DataReader base, then reads each value
 * by key through GetValue<uint>. The properties have private setters, so after construction the
 * values change only through LoadRawValue. The many Get, Read, Fetch and Peek methods each return
 * one of those same fields.
 */
using System.Diagnostics;

public class LevelUpInfo : DataReader
{
	/// <summary>
	/// Backing fields are hidden from the debugger, so only the matching public properties show up
	/// when an instance is inspected.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint exp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint beforeExp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint afterExp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint beforeLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint afterLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint masterCardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint maxLevel;

	public uint BeforeExp
	{
		get { return beforeExp; }
		private set { beforeExp = value; }
	}

	public uint MasterCardId
	{
		get { return masterCardId; }
		private set { masterCardId = value; }
	}

	public uint GetAfterLevel() {
		return this.afterLevel;
	}

	public uint GetBeforeExp() {
		return this.beforeExp;
	}

	public uint AfterExp
	{
		get { return afterExp; }
		private set { afterExp = value; }
	}

	public uint GetExp() {
		return this.exp;
	}

	public uint ReadExp() {
		return this.exp;
	}

	public uint GetAfterExp() {
		return this.afterExp;
	}

	public uint GetMaxLevel() {
		return this.maxLevel;
	}

	public uint Exp
	{
		get { return exp; }
		private set { exp = value; }
	}

	public uint PeekAfterLevel() {
		return this.afterLevel;
	}

	/// <summary>
	/// Leaves every field at zero until LoadRawValue is called.
	/// </summary>
	public LevelUpInfo() {
	}

	public uint GetBeforeLevel() {
		return this.beforeLevel;
	}

	/// <summary>
	/// The base call runs first so that the raw object is in place before GetValue looks up the
	/// keys below.
	/// </summary>
	public override void LoadRawValue(object raw) {
		base.LoadRawValue(raw);
		this.Exp = this.GetValue<uint>("exp");
		this.BeforeExp = this.GetValue<uint>("beforeExp");
		this.AfterExp = this.GetValue<uint>("afterExp");
		this.BeforeLevel = this.GetValue<uint>("beforeLevel");
		this.AfterLevel = this.GetValue<uint>("afterLevel");
		// The key is spelled masterCardID, unlike the property name, so a rename of the property
		// must keep this key string as it is.
		this.MasterCardId = this.GetValue<uint>("masterCardID");
		this.MaxLevel = this.GetValue<uint>("maxLevel");
	}

	public uint FetchExp() {
		return this.exp;
	}

	public uint MaxLevel
	{
		get { return maxLevel; }
		private set { maxLevel = value; }
	}

	public uint FetchBeforeLevel() {
		return this.beforeLevel;
	}

	public LevelUpInfo(object raw) : base(raw) {
	}

	public uint BeforeLevel
	{
		get { return beforeLevel; }
		private set { beforeLevel = value; }
	}

	public uint FetchMaxLevel() {
		return this.maxLevel;
	}

	public uint FetchAfterLevel() {
		return this.afterLevel;
	}

	public uint ReadBeforeLevel() {
		return this.beforeLevel;
	}

	public uint ReadAfterExp() {
		return this.afterExp;
	}

	public uint AfterLevel
	{
		get { return afterLevel; }
		private set { afterLevel = value; }
	}

	public uint ReadMaxLevel() {
		return this.maxLevel;
	}
}
