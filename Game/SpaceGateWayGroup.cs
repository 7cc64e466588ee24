/*
 * Holds the gateway IDs recorded for one space ID.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class SpaceGateWayGroup
{
	public int SpaceID;

	public List<ulong> GateWayList = new List<ulong>();
}
