using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Gioco_Priberia
{
    /// <summary>
    /// A drawable sprite. posizione is its top-left corner when origine is zero.
    /// </summary>
    public class Oggetto
    {
        public Texture2D texture = null;
        public Vector2 posizione = Vector2.Zero;
        public int direzione = 4;
        public float velocità = 0;
        public Vector2 distanza = Vector2.Zero;
        public Vector2 origine = Vector2.Zero;
        public Color colore = Color.White;
        public Rectangle rectangle = new Rectangle();
        public Boolean vivo = false;
        public int vite = 2;

        /*Metodo che disegna gli oggetti con spriteBatch */
        public void disegnatore(SpriteBatch mySprite)
        {
            Rectangle rect = new Rectangle((int)posizione.X, (int)posizione.Y, texture.Width, texture.Height);
            // Layer depth 1 and no rotation. The texture is drawn at its own size in the given
            // colour.
            mySprite.Draw(texture, rect, null, colore, 0, origine, SpriteEffects.None, 1);
        }
        /* metodo per verificare che l'oggetto sia dentro lo schermo, nel caso sia andato fuori il metodo resituisce l'oggetto dall' altra parte dello schermo e*/
        public Boolean inSchermo(int h1, int w1)
        {
            // Each axis wraps to the opposite edge. The result is true if any wrap happened. The
            // new value sits exactly on an edge, which does not trigger the opposite check.
            bool fuori = false;
            if (posizione.X < 0)
            {
                fuori = true;
                posizione.X = w1;
            }
            if (posizione.Y < 0)
            {
                fuori = true;
                posizione.Y = h1;
            }
            if (posizione.X > w1)
            {
                fuori = true;
                posizione.X = 0;
            }
            if (posizione.Y > h1)
            {

                fuori = true;
                posizione.Y = 0;
            }
            return fuori;
        }
        //Metodo che verifica la collisione tra due SPRITE (cerchio e oggetto)
        public Boolean collisione(Oggetto forma)
        {
            // The radius is origine.X. With the default zero origine both radii are 0, so only
            // identical positions intersect.
            BoundingSphere cerchio = new BoundingSphere(new Vector3(posizione.X, posizione.Y, 0), origine.X);
            BoundingSphere sprite2 = new BoundingSphere(new Vector3(forma.posizione.X, forma.posizione.Y, 0), forma.origine.X);

            return cerchio.Intersects(sprite2);
        }
    }
}
