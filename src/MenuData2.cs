/*
 * Holds two lists, MenuEntries of EventInfo and FilterEntries of NoticeInfo, read out of a raw
 * object given to DataReader. Each Load method, and both overrides, first passes the raw object to
 * one of the base class's intake methods. It then fills both lists with GetObjectList under a pair
 * of keys fixed for that method. Every call replaces both lists, so after a series of loads the
 * fields reflect only the last one.
 */
using System.Collections.Generic;

public class MenuData2 : DataReader
{
    public List<EventInfo> MenuEntries;
    public List<NoticeInfo> FilterEntries;

    public MenuData2()
    {
    }

    public MenuData2(object raw) : base(raw)
    {
    }

    public virtual void LoadGachaMenu(object raw)
    {
        // Calling base.SetRawBody goes straight to DataReader's version, so the SetRawBody
        // override further down, with its own keys, does not run here.
        base.SetRawBody(raw);
        this.MenuEntries = GetObjectList<EventInfo>("gacha_once_limit_popup_content", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("message", null);
    }

    /// <summary>
    /// As an override, this runs whenever LoadRawValue is called on a MenuData2. It reads the
    /// eventList and filterList keys after the base has taken the raw object.
    /// </summary>
    public override void LoadRawValue(object raw)
    {
        base.LoadRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("eventList", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("filterList", null);
    }

    public virtual void LoadOpenMenu(object raw)
    {
        base.SetRawData(raw);
        this.MenuEntries = GetObjectList<EventInfo>("open_menu", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("achieve_id", null);
    }

    public virtual void LoadCoopRaidMenu(object raw)
    {
        base.ReplaceRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("MenuCoopRaid", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("mstCardId", null);
    }

    public virtual void LoadComeBackMenu(object raw)
    {
        // Uses the base LoadRawValue directly and skips this class's override, so only the two
        // keys below fill the lists.
        base.LoadRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("battleComeBackID", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("last_login_str", null);
    }

    public virtual void LoadRetreatMenu(object raw)
    {
        base.SetRawData(raw);
        this.MenuEntries = GetObjectList<EventInfo>("raid_popup_retreat_message", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("reward", null);
    }

    public virtual void LoadTwitterMenu(object raw)
    {
        base.ReplaceRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("option_sns_url_android_twitter", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("back", null);
    }

    public virtual void LoadDownloadMenu(object raw)
    {
        base.SetRawPayload(raw);
        this.MenuEntries = GetObjectList<EventInfo>("downloadList", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("option_news_date_format", null);
    }

    /// <summary>
    /// Hands the raw object to the base LoadRawValue, not the base SetRawBody, before it reads its
    /// own pair of keys.
    /// </summary>
    public override void SetRawBody(object raw)
    {
        base.LoadRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("jp.clinks.lib.notification.NotificationManager", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("battleTurn", null);
    }

    public virtual void LoadPunctuationMenu(object raw)
    {
        base.SetRawBody(raw);
        this.MenuEntries = GetObjectList<EventInfo>(",", null);
        this.FilterEntries = GetObjectList<NoticeInfo>(" ", null);
    }

    public virtual void LoadCardMenu(object raw)
    {
        base.ReplaceRawValue(raw);
        this.MenuEntries = GetObjectList<EventInfo>("cardList", null);
        this.FilterEntries = GetObjectList<NoticeInfo>("mst_chara", null);
    }
}
