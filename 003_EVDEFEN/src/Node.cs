/// <summary>
/// A point of the waypoint Graph, the start or the end of an Edge.
/// </summary>
public class Node
{
}
