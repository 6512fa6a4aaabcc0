/*
 * Serializable section decoded from binary. InitWithData reads a 12-byte header of big-endian
 * start, speed and key count, then decodes that many 16-byte KeyModel records. It returns the
 * offset just past the last record read.
 */
using System;

[Serializable]
public class SectionModel
{
    public const int SECTION_BYTE_SIZE = 12;

    public int start;
    public int speed;
    public KeyModel[] keys;

    public int InitWithData(byte[] bytes, int point, int size)
    {
        // If under 12 bytes remain, nothing is read and keys keeps its previous value.
        if (size - point >= SECTION_BYTE_SIZE)
        {
            start = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
            speed = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
            var count = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];

            // The count is rejected if it is negative or more than the remaining bytes can hold.
            // With 40 bytes left only 2 keys fit, so a count of 3 gives an empty array and point
            // stays right after the header.
            if (count >= 0 && count <= (size - point) / KeyModel.KEY_BYTE_SIZE) // key size
            {
                keys = new KeyModel[count];

                for (int i = 0; i < count; i++) // key.count
                {
                    KeyModel km = new KeyModel();
                    point = km.InitWithData(bytes, point, size);
                    keys[i] = km;
                }
            }
            else
            {
                keys = new KeyModel[0];
            }
        }
        
        return point;
    }
}
