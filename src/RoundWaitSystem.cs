/*
 * Declares an empty serializable class with no members.
 */
using System;
using Entitas;
using UnityEngine;

[Serializable]
public class RoundWaitSystem
{
}
