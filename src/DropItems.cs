/*
 * Uses two rolls from 1 to 100 to decide whether a drop happens at a position and which pooled
 * item it is. The item is pulled from the ItemPool found by tag, lifted above the spawn point and
 * activated. SetDoubleHook switches off the middle item band.
 */
using UnityEngine;
using System;

public class DropItems : MonoBehaviour {
    public GameObject doubleSwing, gem, heart;
    bool doubleHook;
    ItemPool itemPool;
    GameObject tempItemHolder;

    void Awake()
    {
        itemPool = GameObject.FindGameObjectWithTag("ObjectPoolManager").GetComponent<ItemPool>();
    }
	// Use this for initialization
	void Start () {
        // Seeding from the current second allows only sixty distinct seeds.
        UnityEngine.Random.InitState(DateTime.Now.Second);
	}
	public void SetDoubleHook(bool choice)
    {
        doubleHook = choice;
    }
	public void DropItem (Vector3 itemSpawn) {
        int itemRoll = UnityEngine.Random.Range(1, 101);
        int dropRoll = UnityEngine.Random.Range(1, 101);
        // Only drop rolls from 30 to 80 (51 of 100) spawn anything; a roll of 29 drops nothing.
        if (dropRoll >= 30 && dropRoll <= 80)
        {
            //Item is a gem
            if (itemRoll <= 20)
            {
                tempItemHolder = itemPool.GetGem();
                // The Vector3 parameter is a copy, so this lift changes only this placement.
                itemSpawn.y += 0.5f;
                tempItemHolder.transform.position = itemSpawn;
                tempItemHolder.SetActive(true);
            }
            // While doubleHook is true, item rolls of 21 to 60 spawn nothing.
            if (itemRoll >= 21 && itemRoll <= 60 && doubleHook == false)
            {
                tempItemHolder = itemPool.GetPowerUp(0);
                itemSpawn.y += 1;
                tempItemHolder.transform.position = itemSpawn;
                tempItemHolder.SetActive(true);
            }
            //Item is a heart
            if (itemRoll >= 61)
            {
                tempItemHolder = itemPool.GetPowerUp(1);
                itemSpawn.y += 0.5f;
                tempItemHolder.transform.position = itemSpawn;
                tempItemHolder.SetActive(true);
            }
        }
	}
}
