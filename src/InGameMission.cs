/*
 * Runs a level's mission nodes as a chain: nodes join in order, each completion starts the next,
 * and completing the last posts MissionComplete. It also keeps the list of main targets, from
 * which the nearest one in a group can be picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameMission : MonoBehaviour
{
    public List<Transform> mainTarget = new List<Transform>();

    public List<MissionNode> nodes = new List<MissionNode>();

    public LevelData levelData;

    public void InitData(LevelData data)
    {
        levelData = data;
        // Both lists are cleared so nodes from an earlier level cannot continue the chain.
        nodes.Clear();
        mainTarget.Clear();
    }

    /// <summary>
    /// Nodes run in the order they join: the first starts at once, each completion starts the next.
    /// </summary>
    public void JoinMission(MissionNode node)
    {
        nodes.Add(node);
        node.MissionInit();
        if (nodes.Count == 1)
        {
            node.MissionStart();
        }
    }

    public void NodeComplete(MissionNode node)
    {
        int index = nodes.IndexOf(node);
        if (index < 0)
        {
            // A node that never joined is ignored.
            return;
        }
        if (index + 1 < nodes.Count)
        {
            nodes[index + 1].MissionStart();
        }
        else
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }

    public Transform GetNearestTarget(Transform from, bool other)
    {
        Transform nearest = null;
        foreach (Transform target in mainTarget)
        {
            GuidePointNode point = target.GetComponent<GuidePointNode>();
            // Targets without a GuidePointNode count as not other.
            bool isOther = point != null && point.isOther;
            // The strict less-than keeps the earlier target on a tie, and an empty or unmatched
            // list gives null.
            if (isOther == other && (nearest == null
                || Vector3.Distance(from.position, target.position) < Vector3.Distance(from.position, nearest.position)))
            {
                nearest = target;
            }
        }
        return nearest;
    }
}
