/*
 * One row of the DfsRecords table as ReadAll builds it: Status is the stored integer as a
 * DfsStatus, UploadTime is null when its column is NULL, and any text field may be null.
 */
namespace Garretor.CIM.DFS.Storage.DatabaseStore
{
    /// <summary>
    /// DFS 上抛记录
    /// </summary>
    public class DFSEntity
    {
        public long Id { get; set; }
        public string PanelId { get; set; }
        public string ServerIp { get; set; }
        public DfsStatus Status { get; set; }
        public string Message { get; set; }
        public string FileType { get; set; }
        public DateTime CreationTime { get; set; }
        public string LocalFilePath { get; set; }
        public DateTime? UploadTime { get; set; }
        public string ServerFilePath { get; set; }
        public string LocalDirectory { get; set; }
        public string ServerDirectory { get; set; }
        public string LocalPath { get; set; }
        public string LocalFileName { get; set; }
    }
}
