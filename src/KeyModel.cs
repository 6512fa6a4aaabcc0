/*
 * Serializable note record decoded from a 16-byte big-endian block. InitWithData reads one byte
 * each for track, type, anim and road, and four bytes each for time, duration and ext. It returns
 * the advanced offset, so a caller such as SectionModel can read records back to back.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyModel
{
    public const int KEY_BYTE_SIZE = 16;

    public int track;
    public int time;
    public int type;
    public int duration;
    public int anim;
    public int road;
    public int ext;

    public int InitWithData(byte[] bytes, int point, int size)
    {
        // If fewer than 16 bytes remain, no field changes and point is returned unchanged.
        if (size - point >= KEY_BYTE_SIZE)
        {
            track = bytes[point++];
            
            // Big-endian order: bytes 00 00 01 F4 give 500. A leading byte of 0x80 or above makes
            // the result negative.
            time = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
            
            type = bytes[point ++];
            
            duration = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
            
            anim = bytes[point ++];
            
            road = bytes[point ++];
            
            ext = (bytes[point ++] << 24) | (bytes[point ++] << 16) | (bytes[point ++] << 8) | bytes[point ++];
        }

        return point;
    }

    public void ToString()
    {
        Debug.Log($"track={track},time={time},type={type},duration={duration},anim={anim},road={road},ext={ext}");
    }
}
