/*
 * Nested helpers of PopupManager: one creates the option help popup, opens it and adds it to
 * openPopups; the other holds an area detail popup with its game record and a close callback.
 */
using System;

/// <summary>
/// 一般的な方法でPopupIDだけで生成できるように
/// パスに依存している状態を解消する
/// 
/// UIファイルに入っているのはそのままのPopupBase
/// UIファイルを複製して、中身はそのままに簡単な役割を継承した
/// PopupDescription等で触れるようにする
/// 
/// PopupManagerをつくって、Popupの情報はここで管理するようにする
/// 
/// パスはPopupManagerに統合する
/// シーンの切り替わりによって開閉する等が必要な場合だけに
/// 確認ポップアップの設定に残すパターンもありそう
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed class OptionHelpPopupBuilder
	{
		/// <summary>
		/// Each call to ShowPopupOptionHelp overwrites this with the newly created popup.
		/// </summary>
		internal PopupOptionHelp Help;

		/// <summary>
		/// ポップアップを生成します
		/// </summary>
		internal void ShowPopupOptionHelp(PopupManager manager)
		{
			Help = InstantiatePopup<PopupOptionHelp>("PopupOptionHelp", manager, false);
			Help.Open();
			// Added only after Open, so openPopups receives a popup that is already open.
			openPopups.Add(Help);
		}
	}

	private sealed partial class AreaDetailOpener
	{
		internal PopupAreaDetail Area;
		internal GameRecord Context;
		internal Action OnClose;
	}
}
