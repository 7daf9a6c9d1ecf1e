/*
 * Plain holder that EnemyPlace fills with a marker's number, 1 to 4, and its remaining wave count;
 * both start at 0.
 */
using UnityEngine;

public class GeneratePlace
{
    private int queue;
    private int number;
    public GeneratePlace()
    {
        queue = 0;
        number = 0;
    }

    public void setQueue(int queue)
    {
        this.queue = queue;
    }

    public void setNumber(int number)
    {
        this.number = number;
    }

    public int getQueue()
    {
        return queue;
    }

    public int getNumber()
    {
        return number;
    }

}
