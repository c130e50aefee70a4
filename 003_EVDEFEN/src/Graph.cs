/// <summary>
/// The waypoint graph the patrolling and turret scripts create; its links are Edges.
/// </summary>
public class Graph
{
}
