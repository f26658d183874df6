/*
 * Target search stages 0 to 2, with NoTargetWithinAlertRange as zero.
 */
using System;

[Serializable]
public enum E_SearchTargetStatus
{
	NoTargetWithinAlertRange = 0,
	TargetWithinAlert = 1,
	TargetFocused = 2,
}
