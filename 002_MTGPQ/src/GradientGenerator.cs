/*
 * Fills a texture with a Gradient sampled along one axis, so each column (left/right) or row
 * (top/bottom) is a single colour. The first overload creates a clamped ARGB32 texture without
 * mipmaps and passes it to the second, which builds the whole pixel array in memory, writes it
 * with SetPixels and uploads it with Apply.
 */
using UnityEngine;

public static class GradientGenerator
{
    public enum Orientation
    {
        Left_To_Right,
        Right_To_Left,
        Top_To_Bottom,
        Bottom_To_Top
    }

	public static Texture2D GenerateGradient( Gradient gradient, int gWidth, int gHeight, Orientation orientation )
	{
        Texture2D returnTexture = new Texture2D( gWidth, gHeight, TextureFormat.ARGB32, false );
        returnTexture.wrapMode = TextureWrapMode.Clamp;

        GenerateGradient( gradient, ref returnTexture, orientation );

        return returnTexture;
	}

    /// <summary>
    /// Throws UnityException on a null gradient or texture. The texture's own size sets the pixel
    /// count, and the texture is changed in place.
    /// </summary>
    public static void GenerateGradient( Gradient gradient, ref Texture2D tex, Orientation orientation )
    {
        if ( gradient == null )
        {
            throw new UnityException( "Null gradient" );
        }

        if ( null == tex )
        {
            throw new UnityException( "Cannot generate gradient on a null texture" );
        }

        Color c = Color.white;
        int width = tex.width;
        int height = tex.height;
        // True for the left/right orientations, where colour varies with x and each column is
        // uniform.
        bool isVerticalGradient = ( orientation == Orientation.Left_To_Right || orientation == Orientation.Right_To_Left );
        Color[] gradientColors = new Color[ width * height ];
        if ( isVerticalGradient )
        {
            for ( int x = 0; x < width; x++ )
            {
                if ( orientation == Orientation.Left_To_Right  )
                {
                    // t = x / width, so for width 4 the samples are 0, 0.25, 0.5 and 0.75; the
                    // gradient's end at 1.0 is never reached.
                    c = gradient.Evaluate(((float)x / (float)width));
                }
                else if ( orientation == Orientation.Right_To_Left )
                { 
                    c = gradient.Evaluate(1.0f - ((float)x / (float)width));
                }
                    
                for ( int j = 0; j < height; j++ )
                {
                    // Index x + j * width is row-major, and Unity reads SetPixels rows from the
                    // bottom, so j = 0 is the bottom row.
                    gradientColors[ x + (j * width) ] = c;
                }
            }
        }
        else
        {
            for ( int y = 0; y < height; y++ )
            {
                if ( orientation == Orientation.Bottom_To_Top )
                {
                    // Because rows count from the bottom, Bottom_To_Top puts gradient position 0
                    // on the bottom row.
                    c = gradient.Evaluate( ( (float)y / (float)height ) );
                }
                else if ( orientation == Orientation.Top_To_Bottom )
                { 
                    c = gradient.Evaluate( 1.0f - ( (float)y / (float)height ) ); 
                }

                for ( int j = 0; j < width; j++ )
                {
                    gradientColors[ j + (y * width) ] = c;
                }
            }
        }

        tex.SetPixels( gradientColors );
        // Apply uploads the pixels to the GPU; without it the new colours are not shown.
        tex.Apply();
    }
}
