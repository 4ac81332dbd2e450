// Stand-in for Tags.ASF, the WMA tag library the library reads and writes ASF tags with; it
// holds only the members the library calls and hands the work on to TagLibSharp.
using TagLib;

namespace Tags.ASF
{
    public class ASFTagInfo
    {
        private readonly File _file;

        public ASFTagInfo(string filePath, bool loadData)
        {
            _file = File.Create(filePath);
            var tag = (TagLib.Asf.Tag)_file.GetTag(TagTypes.Asf, true);
            ContentDescription = new ContentDescription(tag);
            ExContentDescription = new ExContentDescription(tag);
        }

        public ContentDescription ContentDescription { get; private set; }

        public ExContentDescription ExContentDescription { get; private set; }

        public void Save()
        {
            _file.Save();
        }
    }

    public class ContentDescription
    {
        private readonly TagLib.Asf.Tag _tag;

        internal ContentDescription(TagLib.Asf.Tag tag)
        {
            _tag = tag;
        }

        public string Title
        {
            get { return _tag.Title; }
            set { _tag.Title = value; }
        }
    }

    public class ExContentDescription
    {
        private readonly TagLib.Asf.Tag _tag;

        internal ExContentDescription(TagLib.Asf.Tag tag)
        {
            _tag = tag;
        }

        public object this[string name]
        {
            get { return _tag.GetDescriptorString(name); }
            set { _tag.SetDescriptorString((string)value, name); }
        }
    }
}
