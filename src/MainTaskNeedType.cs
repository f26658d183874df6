/*
 * Task prerequisite kinds 1 to 3; zero is not a named member.
 */
using System;

[Serializable]
public enum MainTaskNeedType
{
	level = 1,
	taskBefore = 2,
	time = 3,
}
