/// <summary>
/// Parses a nested menu record into a three-level tree: LoadRawValue reads the union id and builds
/// a ChapterData list from the "chapter" entry, each chapter builds its StoryData list from
/// "story", and each story reads its ids, lock state and read flag. At every level the base
/// LoadRawValue runs first, so the values are read only after it has finished.
/// </summary>
public class MenuData : DataReader {
    public uint UnionId { get; private set; }

    public System.Collections.Generic.List<MenuData.ChapterData> Chapters { get; private set; }

    public MenuData() {
    }

    public MenuData(object data) : base(data) {
    }

    public override void LoadRawValue(object data) {
        base.LoadRawValue(data);
        UnionId = this.GetValue<uint>("mstUnionID");
        Chapters = this.GetObjectList<MenuData.ChapterData>("chapter", null);
    }

    public class ChapterData : DataReader {
        public uint ChapterId { get; private set; }

        public System.Collections.Generic.List<MenuData.StoryData> Stories { get; private set; }

        public ChapterData(object data) : base(data) {
        }

        public ChapterData() {
        }

        public override void LoadRawValue(object data) {
            base.LoadRawValue(data);
            ChapterId = this.GetValue<uint>("chapterID");
            Stories = this.GetObjectList<MenuData.StoryData>("story", null);
        }
    }

    public class StoryData : DataReader {
        public uint MainStoryId { get; private set; }

        public uint StoryId { get; private set; }

        public MenuData.StoryLockType LockType { get; private set; }

        public bool IsRead { get; private set; }

        public StoryData() {
        }

        public StoryData(object data) : base(data) {
        }

        public override void LoadRawValue(object data) {
            base.LoadRawValue(data);
            MainStoryId = this.GetValue<uint>("mstMainStoryID");
            StoryId = this.GetValue<uint>("storyID");
            // The raw integer is cast without a range check, so a value outside 0 to 3 becomes an
            // unnamed StoryLockType.
            LockType = (MenuData.StoryLockType)this.GetValue<int>("lockType");
            // Only exactly 1 counts as read, so 0, 2 or any other value gives false.
            IsRead = this.GetValue<int>("readFlg") == 1;
        }

        public void OpenStory() {
            // Changes only the lock state held in memory, and a later LoadRawValue call overwrites
            // it from the data.
            LockType = MenuData.StoryLockType.Open;
        }
    }

    public enum StoryLockType : int {
        None = 0,
        Open = 1,
        NextOpen = 2,
        NotOpen = 3,
    }
}
