/*
 * Spawns pedestrians from a pool of 15 slots, each holding one man, one babka and one child
 * instance created at (10, 10). Every spawnRate seconds, unless the game is over, the next slot in
 * turn picks a type and an x between 4 and 7. It redraws x until it lies at least 0.2 from every
 * other slot's current figure, then places that figure at y = -1.35 and activates it. The pool and
 * cursor are static, so each slot can check the others.
 */
using System;
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public float spawnRate;

    public GameObject manPref;
    public GameObject babkaPref;
    public GameObject childPref;

    private static int poolSize = 15;
    
    //Pool NPC
    private static NPC[] npc;
    private static int currentNpc;
    private float time;

    private void Start()
    {
        time = 0;
        npc = new NPC[poolSize];
        for(int i=0;i<poolSize;i++)
        {
            npc[i] = new NPC(manPref, babkaPref, childPref);
        }
    }

    private void Update()
    {
        time += Time.deltaTime;
        if (!GameControl.instance.gameOver && time > spawnRate)
        {
            time = 0;
            // The slot is called before the cursor moves, so inside SpawnNPC currentNpc is this
            // slot's own index, which the spacing check skips.
            npc[currentNpc].SpawnNPC();
            currentNpc++;
            if (currentNpc >= poolSize)
            {
                currentNpc = 0;
            }
        }
    }
    public class NPC
    {
        GameObject man;
        GameObject babka;
        GameObject child;
        private Vector2 poolPos;

        public NPC(GameObject manPrefab, GameObject babkaPrefab, GameObject childPrefab)
        {
            poolPos = new Vector2(10, 10);
            man = Instantiate(manPrefab, poolPos, Quaternion.identity);
            babka = Instantiate(babkaPrefab, poolPos, Quaternion.identity);
            child = Instantiate(childPrefab, poolPos, Quaternion.identity);
        }

        private int type=-1;
        private float min = 4f;
        private float max = 7f;
        private float spawnPosX= -10f;
        private float spawnPosY = -1.35f;
        /// <summary>
        /// Position of the figure this slot last spawned. Before its first spawn, type is -1 and
        /// -100 is returned, far outside the spawn range, so the slot never blocks a spot.
        /// </summary>
        private float getPos()
        {
            if(type==0 || type ==1)
            {
                return man.transform.position.x;
            }
            if(type==2)
            {
                return babka.transform.position.x;
            }
            if (type == 3)
            {
                return child.transform.position.x;
            }
            else
            {
                return -100;
            }
        }
        public void SpawnNPC()
        {
            // Values 0 and 1 both mean man, so a man comes half the time and babka and child a
            // quarter each.
            type = UnityEngine.Random.Range(0, 4);
            spawnPosX = UnityEngine.Random.Range(min, max);
            bool control = true;

            // Repeats full passes until one finds no conflict. For example, with another slot's
            // figure at 5.1, a draw of 5.0 (gap 0.1) is rejected and redrawn.
            while(control)
            {
                control = false;
                for (int i=0;i<poolSize;i++)
                {
                    if(i!=currentNpc && Math.Abs(npc[i].getPos() - spawnPosX) < 0.2f)
                    {
                        spawnPosX = UnityEngine.Random.Range(min, max);
                        control = true;
                    }
                }
            }


            // Only the chosen figure is moved; the slot's other figures stay where they were.
            if (type == 0 || type == 1)
            {
                man.transform.position = new Vector2(spawnPosX, spawnPosY);
                man.SetActive(true);
            }
            if(type == 2)
            {
                babka.transform.position = new Vector2(spawnPosX, spawnPosY);
                babka.SetActive(true);
            }
            if(type == 3)
            {
                child.transform.position = new Vector2(spawnPosX, spawnPosY);
                child.SetActive(true);
            }
        }
    }
}
