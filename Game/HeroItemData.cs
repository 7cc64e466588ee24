/*
 * Item list data with a rank, which HeroItemTemplete uses as its color type, and a level.
 */
using UnityEngine;

public class HeroItemData : ItemDataBase
{
    public int rank;
    public int      Level;
}
