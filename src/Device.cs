/*
 * Judges hardware decent with at least two processors and at least 1024 MB of system memory.
 */
using UnityEngine;

public class Device {
	public static bool IsHardwareDecent(){
		return SystemInfo.processorCount >= 2 && SystemInfo.systemMemorySize >= 1024;
	}
}
