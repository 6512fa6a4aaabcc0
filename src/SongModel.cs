using System;

/// <summary>
/// A whole chart. No file here defines the chart header, so this reads the plainest one its fields
/// need: startTime (ms), endTime (ms) and the section count, each a big-endian int like the
/// SectionModel and KeyModel records, then count SectionModel records.
/// </summary>
[Serializable]
public class SongModel
{
    public const int SONG_BYTE_SIZE = 12;

    public int startTime;
    public int endTime;
    public SectionModel[] section;

    /// <summary>
    /// False when the header is short, the chart has no section, or a section is cut off; the
    /// battle reads section[0] and every section's keys.
    /// </summary>
    public bool InitWithData(byte[] bytes)
    {
        if (bytes == null || bytes.Length < SONG_BYTE_SIZE)
        {
            return false;
        }

        int point = 0;
        int size = bytes.Length;
        startTime = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
        endTime = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
        var count = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];

        if (count <= 0 || count > (size - point) / SectionModel.SECTION_BYTE_SIZE)
        {
            return false;
        }

        section = new SectionModel[count];
        for (int i = 0; i < count; i++)
        {
            SectionModel sm = new SectionModel();
            point = sm.InitWithData(bytes, point, size);
            if (sm.keys == null)
            {
                return false;
            }
            section[i] = sm;
        }

        return true;
    }
}
