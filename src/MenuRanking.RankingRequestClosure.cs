public partial class MenuRanking : BaseMenu
{
    private sealed partial class CardListHandler
    {
        private sealed partial class RankingRequestClosure
        {
            /// <summary>
            /// Enclosing handler whose Owner menu holds the list, user data and reinit flag, and
            /// whose onComplete callback is raised once the list is ready.
            /// </summary>
            internal CardListHandler Handler;
            /// <summary>
            /// Entry looked up in the rebuilt user data list so the view can scroll to it.
            /// </summary>
            internal EventRaidRanking SelectedCard;

            /// <summary>
            /// Forwards the response object unchanged to InitRankEntryB.
            /// </summary>
            internal void LJMOKEHGAHJ(object obj) => InitRankEntryB(obj);

            /// <summary>List built without a second request: the list is settled, the caller is told.</summary>
            internal void RaiseDoneAfterSort()
            {
                // Clearing the reinit flag before the callback lets the callback see the menu as
                // settled.
                Handler.Owner.m_IsReInit = false;
                if (Handler.onComplete != null)
                {
                    Handler.onComplete();
                }
            }

            /// <summary>
            /// Wraps the response in a RecordLoader, merges it into the owner's data via
            /// CombineList, then reinitialises the list with the new count and a completion
            /// callback that scrolls to the selected card.
            /// </summary>
            internal void InitRankEntryB(object obj)
            {
                IndexedCardClosure closure = new IndexedCardClosure();
                closure.Owner = Handler;
                closure.Handler = this;
                RecordLoader info = new RecordLoader(obj);
                Handler.Owner.CombineList(true, info);

                // Index is taken after CombineList, because the merge can shift positions.
                closure.ItemIndex = Handler.Owner.m_UserDataList.IndexOf(SelectedCard);
                Handler.Owner.m_List.Init(Handler.Owner.m_UserDataList.Count, Handler.Owner.m_ListItem, Handler.Owner.OnUpdate, closure.MoveItemToQuiet16, false);

                // 表示更新
                Handler.Owner.DispUpdate();
            }

            private sealed partial class IndexedCardClosure
            {
                internal int ItemIndex;
                internal CardListHandler Owner;
                internal RankingRequestClosure Handler;

                internal void MoveItemToQuiet16()
                {
                    // Scrolls before clearing the flag and notifying, so listeners see the list at
                    // its final position.
                    Owner.Owner.m_List.MoveItem(ItemIndex);
                    Owner.Owner.m_IsReInit = false;
                    if (Owner.onComplete != null)
                    {
                        Owner.onComplete();
                    }
                }
            }
        }
    }
}
