/// <summary>
/// Ways to scale a texture: pixel-perfect, by width, by height, or both.
/// </summary>
public enum StreamedTextureScale
{
    PixelPerfect, 
    ScaleByWidth, 
    ScaleByHeight, 
    KeepBoth
}
