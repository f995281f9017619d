/*
 * Two ways to measure an interval: by time delay or counter.
 */
using UnityEngine;

public enum eADS_DISPLAY_INTERVAL_TYPE
{
	TimeDelay,
	Counter
}
