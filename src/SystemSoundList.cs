/*
 * Holds an array of sound configuration records in one container object.
 */
using UnityEngine;

public class SystemSoundList
{
    public DataSystemSound[] configs;
}
