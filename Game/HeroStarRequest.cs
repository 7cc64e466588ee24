/*
 * Keeps piece counts for up to STAR_MAX star steps in a fixed five-slot table and reads them back
 * by star index.
 */
using UnityEngine;

public class HeroStarRequest : ViSealedData
{
    public const uint STAR_MAX = 5;
    public ViStaticArray<int> PiecesRequest = new ViStaticArray<int>(STAR_MAX);

    public int GetHerotStarNeedPiece(int iStar)
    {
        // Indices from STAR_MAX up return 0: star 4 reads PiecesRequest[4], while star 5 returns
        // 0.
        if (iStar >= STAR_MAX)
            return 0;
        return PiecesRequest[iStar];
    }

    /// <summary>
    /// 获得将此英雄升级到1星所需要的碎片数
    /// </summary>
    /// <returns></returns>
    public int GetHeroCombineNeedPiece()
    {
        // Reads the same slot as GetHerotStarNeedPiece(0).
        return PiecesRequest[0];
    }
}
