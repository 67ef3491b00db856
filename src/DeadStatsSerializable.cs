/*
 * Serializable dead-state data that adds no fields to StateStatsSerializable.
 */
using System;

[Serializable]
public class DeadStatsSerializable : StateStatsSerializable
{
}
