/*
 * Picks random item indices while keeping each picked index out of play for a number of later
 * picks. A counter per index tracks picks since that index was last chosen, and an index is
 * eligible once its counter reaches repetitionInterval. The constructor that takes an ID also
 * stores the counters in PlayerPrefs, and Randomize writes them back on every change, so the
 * spacing carries across sessions.
 */
using System;
using UnityEngine;

[Serializable]
public class Randomizer
{
    public bool forLife;

    public string forLifeID;

    public int[] itemsUse;

    private int numberOfItems;

    public int repetitionInterval;

    private int intervalDif;

    private int thisInt;

    private int chosen;

    private int counter;

    /// <summary>
    /// Starts every counter at the interval, so every index is eligible on the first call.
    /// </summary>
    public Randomizer(int numberItems, int interval)
    {
        this.numberOfItems = numberItems;
        this.itemsUse = new int[this.numberOfItems];
        this.repetitionInterval = interval;
        this.thisInt = 0;
        for (; this.thisInt < this.numberOfItems; this.thisInt++)
        {
            this.itemsUse[this.thisInt] = this.repetitionInterval;
        }
    }

    public Randomizer(int numberItems, int interval, string lifeID)
    {
        this.forLife = true;
        this.forLifeID = lifeID;
        // An existing save is detected by the key for index 1; without it the counters are created
        // fresh.
        if (PlayerPrefs.HasKey(lifeID + "1"))
        {
            // When the interval changed, the difference is added to every stored counter: saved 3,
            // new 5 gives +2, so a counter of 3 (eligible) becomes 5 (still eligible). intervalDif
            // stays 0 otherwise.
            if (PlayerPrefs.GetInt(lifeID + "Max") != interval)
            {
                this.intervalDif = interval - PlayerPrefs.GetInt(lifeID + "Max");
                PlayerPrefs.SetInt(lifeID + "Max", interval);
            }
            this.numberOfItems = numberItems;
            this.itemsUse = new int[this.numberOfItems];
            this.repetitionInterval = interval;
            this.thisInt = 0;
            while (this.thisInt < this.numberOfItems)
            {
                PlayerPrefs.SetInt(lifeID + this.thisInt, PlayerPrefs.GetInt(lifeID + this.thisInt) + this.intervalDif);
                this.itemsUse[this.thisInt] = PlayerPrefs.GetInt(lifeID + this.thisInt);
                this.thisInt++;
            }
        }
        else
        {
            PlayerPrefs.SetInt(lifeID + "Max", interval);
            this.numberOfItems = numberItems;
            this.itemsUse = new int[this.numberOfItems];
            this.repetitionInterval = interval;
            this.thisInt = 0;
            for (; this.thisInt < this.numberOfItems; this.thisInt++)
            {
                PlayerPrefs.SetInt(lifeID + this.thisInt, interval);
                this.itemsUse[this.thisInt] = interval;
            }
        }
    }

    public virtual int Randomize()
    {
        this.chosen = -1;
        // Tries up to 1000 random indices; if none is eligible, chosen stays -1 and that is
        // returned.
        for (this.counter = 0; this.chosen == -1 && this.counter < 1000; this.counter++)
        {
            this.thisInt = UnityEngine.Random.Range(0, this.numberOfItems);
            if (this.itemsUse[this.thisInt] >= this.repetitionInterval)
            {
                this.chosen = this.thisInt;
                this.itemsUse[this.thisInt] = -1;
                if (this.forLife)
                {
                    PlayerPrefs.SetInt(this.forLifeID + this.thisInt, this.itemsUse[this.thisInt]);
                }
            }
        }
        
        // Ages every counter, including the one just set to -1. With interval 2, a chosen index
        // goes from -1 to 0 now, is skipped on the next two calls (0 to 1, 1 to 2) and is eligible
        // on the third.
        for (this.thisInt = 0; this.thisInt < this.numberOfItems; this.thisInt++)
        {
            this.itemsUse[this.thisInt] = this.itemsUse[this.thisInt] + 1;
            if (this.forLife)
            {
                PlayerPrefs.SetInt(this.forLifeID + this.thisInt, this.itemsUse[this.thisInt]);
            }
        }
        return this.chosen;
    }
}
