using System;

/// <summary>How the beginners' guide box is shown: centred with OK, on the task dialog, or on a text.</summary>
[Serializable]
public enum InstructionsBoxStyle
{
	CenterOk3,
	接任务和dialog,
	点击文字,
}
