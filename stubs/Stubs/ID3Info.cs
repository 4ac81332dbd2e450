// Stand-in for Tags.ID3, the MP3 tag library the library reads and writes ID3 tags with; it
// holds only the members the library calls and hands the work on to TagLibSharp.
using TagLib;
using TagLib.Id3v2;

namespace Tags.ID3
{
    public class ID3Info
    {
        public ID3Info(string filePath, bool loadData)
        {
            var file = File.Create(filePath);
            ID3v2Info = new ID3v2Info(file);
            ID3v1Info = new ID3v1Info(file);
        }

        public ID3v2Info ID3v2Info { get; private set; }

        public ID3v1Info ID3v1Info { get; private set; }
    }

    public class ID3v2Info
    {
        private readonly File _file;

        internal ID3v2Info(File file)
        {
            _file = file;
        }

        public bool HaveTag
        {
            get { return (_file.TagTypesOnDisk & TagTypes.Id3v2) != 0; }
        }

        public string GetTextFrame(string frameId)
        {
            var tag = (TagLib.Id3v2.Tag)_file.GetTag(TagTypes.Id3v2, false);
            var frame = tag == null ? null : TextInformationFrame.Get(tag, ByteVector.FromString(frameId, StringType.Latin1), false);
            return frame == null ? null : frame.ToString();
        }

        public void SetTextFrame(string frameId, string text)
        {
            var tag = (TagLib.Id3v2.Tag)_file.GetTag(TagTypes.Id3v2, true);
            tag.SetTextFrame(ByteVector.FromString(frameId, StringType.Latin1), text);
        }

        public void Save()
        {
            _file.Save();
        }
    }

    public class ID3v1Info
    {
        private readonly TagLib.Id3v1.Tag _tag;

        internal ID3v1Info(File file)
        {
            _tag = (TagLib.Id3v1.Tag)file.GetTag(TagTypes.Id3v1, false);
        }

        public bool HaveTag
        {
            get { return _tag != null; }
        }

        public string Title
        {
            get { return _tag.Title; }
        }

        public string Artist
        {
            get { return _tag.FirstPerformer; }
        }

        public string Album
        {
            get { return _tag.Album; }
        }
    }
}
