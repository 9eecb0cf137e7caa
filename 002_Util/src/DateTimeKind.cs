/*
 * Two time kinds, numbered from 1: Utc is 1 and Server is 2, so zero matches no member.
 */
using UnityEngine;

public enum DateTimeKind
{
	Utc = 1,
	Server,
}
