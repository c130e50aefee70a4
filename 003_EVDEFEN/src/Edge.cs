/*
 * Pairs a start Node with an end Node as one directed link.
 */
using UnityEngine;

public class Edge
{
    public Node startNode, endNode;

    public Edge(Node from, Node to)
    {
        this.startNode = from;
        this.endNode = to;
    }
}
