// Stand-in for NCMB's NCMBFile: file bytes kept in the local store's "files" folder.
using NCMB.Internal;

namespace NCMB
{
    public delegate void NCMBGetFileCallback(byte[] data, NCMBException error);

    public class NCMBFile
    {
        public NCMBFile(string fileName, byte[] fileData = null)
        {
            FileName = fileName;
            FileData = fileData;
        }

        public string FileName { get; set; }
        public byte[] FileData { get; set; }

        public void SaveAsync(NCMBCallback callback = null)
        {
            NCMBStore.Do(() =>
            {
                if (FileData == null) throw new NCMBException("E400002", "No file data: " + FileName);
                NCMBStore.WriteFile(FileName, FileData);
            }, callback);
        }

        public void FetchAsync(NCMBGetFileCallback callback)
        {
            NCMBStore.Do(() => FileData = NCMBStore.ReadFile(FileName), e => { if (callback != null) callback(e == null ? FileData : null, e); });
        }
    }
}
