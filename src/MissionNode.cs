/*
 * The base step of a mission: on Start it joins the level's InGameMission, which initialises it
 * and starts it in turn, and completing it hands control to the next node.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionNode : MonoBehaviour
{
    public bool isActive;

    // The record that the level creator exports.
    public Dictionary<string, object> exData = new Dictionary<string, object>();

    private void Start()
    {
        CarParkGameRule.single.ingameMission.JoinMission(this);
    }

    public virtual void MissionInit()
    {
        isActive = false;
    }

    public virtual void MissionStart()
    {
        isActive = true;
    }

    public virtual void MissionComplete()
    {
        isActive = false;
        CarParkGameRule.single.ingameMission.NodeComplete(this);
    }

    public virtual void GetExData()
    {
        // The dictionary is rebuilt on each call, so keys added earlier by RegisterValue are
        // dropped.
        exData = new Dictionary<string, object>();
        exData["kind"] = GetType().Name;
        exData["position"] = transform.position;
    }

    public void RegisterValue(bool value, string key)
    {
        exData[key] = value;
    }
}
