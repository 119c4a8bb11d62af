using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Helper per i pennelli
    /// </summary>
    public static class BrushesHelper
    {
        #region "Gestione scalatura dei pennelli"
        /// <summary>
        /// Scala il pennello specificato impostandolo ua un determinato ambito
        /// </summary>
        /// <param name="brush">Pennello da scalare</param>
        /// <param name="bounds">Dimensioni del pennello</param>
        /// <returns>Ritorna una copia del pennello scalata</returns>
        /// <remarks>Attenzione perchè il pennello viene previsto perchè sia OWNEd, l'eventuale utilizzo
        /// della vecchia instanza potrebbe producere degli effetti indesiderati</remarks>
        public static Brush ScaleGradientBrush(Brush brush, RectangleF bounds)
        {
            // With saveOldBrush false, the angle entry for the source brush is dropped once the
            // copy has been made.
            return ScaleGradientBrush(brush, bounds, false);
        }

        /// <summary>
        /// Scala il pennello specificato impostandolo ua un determinato ambito
        /// </summary>
        /// <param name="brush">Pennello da scalare</param>
        /// <param name="bounds">Dimensioni del pennello</param>
        /// <param name="saveOldBrush">True per memorizzare il precedente pennello prima della rotazione</param>
        /// <returns>Ritorna una copia del pennello scalata</returns>
        /// <remarks>Attenzione perchè il pennello viene previsto perchè sia OWNEd, l'eventuale utilizzo
        /// della vecchia instanza potrebbe producere degli effetti indesiderati</remarks>
        public static Brush ScaleGradientBrush(Brush brush, RectangleF bounds, bool saveOldBrush)
        {
            // Only linear and path gradients are rebuilt; any other brush type is returned as the
            // same instance.
            LinearGradientBrush linBrush = brush as LinearGradientBrush;
            PathGradientBrush pathBrush = brush as PathGradientBrush;

            if (linBrush != null)
            {
                // A LinearGradientBrush does not keep the angle it was created with, so it is read
                // from the cache, which gives 0 for an uncached brush.
                float angle = GetBrushAngle(linBrush);
                // Only the first two LinearColors are carried over; blend and transform settings
                // are not copied to the new brush.
                LinearGradientBrush newBrush = new LinearGradientBrush(bounds, linBrush.LinearColors[0], linBrush.LinearColors[1], angle);
                // The new instance needs its own cache entry, or the next rescale would read 0 and
                // flatten the gradient to horizontal.
                AddBrushAngle(newBrush, angle);

                if (!saveOldBrush) RemoveBrushAngle(linBrush);

                return newBrush;
            }
            else if (pathBrush != null)
            {
                // When the bounds already match, the same instance is returned rather than a copy,
                // so callers cannot assume they got a new object.
                if (!pathBrush.Rectangle.Equals(bounds))
                {
                    // Closed rectangle outline: four corners with the first point repeated. For
                    // bounds (10,20,100,50) this gives (10,20) (110,20) (110,70) (10,70) (10,20).
                    PointF[] pp = new PointF[5];

                    pp[0] = bounds.Location;
                    pp[1] = new PointF(bounds.Right, bounds.Top);
                    pp[2] = new PointF(bounds.Right, bounds.Bottom);
                    pp[3] = new PointF(bounds.Left, bounds.Bottom);
                    pp[4] = bounds.Location;

                    PathGradientBrush newBrush = new PathGradientBrush(pp);
                    // Centre of the bounds; for (10,20,100,50) that is (60,45).
                    newBrush.CenterPoint = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                    newBrush.CenterColor = pathBrush.CenterColor;
                    // The array is cloned so the two brushes do not share one array of surround
                    // colours.
                    newBrush.SurroundColors = (Color[])pathBrush.SurroundColors.Clone();

                    return newBrush;
                }
            }

            return brush;
        }

        /// <summary>
        /// Scala il pennello specificato impostandolo ua un determinato ambito
        /// </summary>
        /// <param name="pen">Penna da scalare</param>
        /// <param name="bounds">Dimensioni del pennello</param>
        /// <returns>Ritorna una copia del pennello scalata</returns>
        /// <remarks>Attenzione perchè il pennello viene previsto perchè sia OWNEd, l'eventuale utilizzo
        /// della vecchia instanza potrebbe producere degli effetti indesiderati</remarks>
        public static Pen ScaleGradientPen(Pen pen, RectangleF bounds)
        {
            return ScaleGradientPen(pen, bounds, false);
        }

        /// <summary>
        /// Scala il pennello specificato impostandolo ua un determinato ambito
        /// </summary>
        /// <param name="pen">Penna da scalare</param>
        /// <param name="bounds">Dimensioni del pennello</param>
        /// <param name="saveOldBrush">True per memorizzare il precedente pennello prima della rotazione</param>
        /// <returns>Ritorna una copia del pennello scalata</returns>
        /// <remarks>Attenzione perchè il pennello viene previsto perchè sia OWNEd, l'eventuale utilizzo
        /// della vecchia instanza potrebbe producere degli effetti indesiderati</remarks>
        public static Pen ScaleGradientPen(Pen pen, RectangleF bounds, bool saveOldBrush)
        {
            // The rebuilt brush is set on the clone, so the caller's pen is never modified.
            Pen newPen = (Pen)pen.Clone();
            LinearGradientBrush linBrush = newPen.Brush as LinearGradientBrush;
            PathGradientBrush pathBrush = newPen.Brush as PathGradientBrush;

            if (linBrush != null)
            {
                // The angle is looked up on the original pen, because the clone has no cache entry
                // yet.
                float angle = GetPenAngle(pen);
                LinearGradientBrush newBrush = (LinearGradientBrush)newPen.Brush;
                // Keyed on the clone's brush so the ScaleGradientBrush call below can read the
                // angle back.
                AddBrushAngle(newBrush, angle);
                newPen.Brush = ScaleGradientBrush(newBrush, bounds);
                // The angle is stored again on the new pen so later rescales of that pen keep it.
                AddPenAngle(newPen, GetPenAngle(pen));

                if (!saveOldBrush) RemovePenAngle(pen);
            }
            else if (pathBrush != null)
            {
                if (!pathBrush.Rectangle.Equals(bounds))
                {
                    // ScaleGradientBrush hands back the same brush when bounds match, so this
                    // reassignment happens only when they differ.
                    newPen.Brush = ScaleGradientBrush((PathGradientBrush)newPen.Brush, bounds);
                }
            }

            return newPen;
        }
        #endregion

        #region "Gestione cache angolature dei pennelli utili in fase di riangolatura"
        /// <summary>
        /// Counts additions since the last sweep. Once it reaches 100, a sweep runs before the next
        /// increment.
        /// </summary>
        private static int brushesCount = 0;
        /// <summary>
        /// Weak keys let cached brushes be collected. Lookup is by a linear scan comparing Target,
        /// not by dictionary hashing, because each WeakReference is a distinct key.
        /// </summary>
        private static Dictionary<WeakReference, float> brushesAngles = new Dictionary<WeakReference, float>();
        /// <summary>
        /// Counts pen additions since the last sweep; the pen sweep runs once this reaches 1000.
        /// </summary>
        private static int pensCount = 0;
        private static Dictionary<WeakReference, float> pensAngles = new Dictionary<WeakReference, float>();

        #region "Generics function Validate, Get and Put on the clipboard"
        /// <summary>
        /// Valida il DataObject specificato consentendo se uno dei formati supprtati è contenuto nell'oggetto
        /// </summary>
        /// <param name="data">Data Object da convalidare</param>
        /// <returns>True se uno dei formati supportati è contenuto nel DataObject</returns>
        public static bool ValidateBrushData(System.Windows.Forms.IDataObject data)
        {
            // The same five formats are tested, in the same order, as in GetBrushData.
            return data.GetDataPresent(typeof(SolidBrush)) || data.GetDataPresent(typeof(LinearGradientBrush)) ||
                data.GetDataPresent(typeof(PathGradientBrush)) || data.GetDataPresent(typeof(HatchBrush)) || data.GetDataPresent(typeof(TextureBrush));
        }

        /// <summary>
        /// Converte il DataObject specificato nel pennello appropriato
        /// </summary>
        /// <param name="data">Data Object da convalidare</param>
        /// <returns>Ritorna il pennello corrispondentopiù opportuno</returns>
        public static Brush GetBrushData(System.Windows.Forms.IDataObject data)
        {
            // When several formats are present, the first match in this order wins.
            if (data.GetDataPresent(typeof(SolidBrush))) return (Brush)data.GetData(typeof(SolidBrush));
            if (data.GetDataPresent(typeof(LinearGradientBrush))) return (Brush)data.GetData(typeof(LinearGradientBrush));
            if (data.GetDataPresent(typeof(PathGradientBrush))) return (Brush)data.GetData(typeof(PathGradientBrush));
            if (data.GetDataPresent(typeof(HatchBrush))) return (Brush)data.GetData(typeof(HatchBrush));
            if (data.GetDataPresent(typeof(TextureBrush))) return (Brush)data.GetData(typeof(TextureBrush));

            // Null when none of the five formats is present.
            return null;
        }
        #endregion

        /// <summary>
        /// Ottiene la modalità LinearGradientAngle di un pennello specificato
        /// </summary>
        public static LinearGradientAngle GetGradientMode(LinearGradientBrush brush)
        {
            // The angle must match exactly, so any value other than 90, 45 or 135, including an
            // uncached brush that reads as 0, maps to Horizontal.
            float angle = GetBrushAngle(brush);

            if (angle == 90) return LinearGradientAngle.Vertical;
            if (angle == 45) return LinearGradientAngle.ForwardDiagonal;
            if (angle == 135) return LinearGradientAngle.BackwardDiagonal;

            return LinearGradientAngle.Horizontal;
        }

        #region "Gestione dell'angolo dei pennelli"
        /// <summary>
        /// Clona il pennello specificato gestendo anche la geneazione dell'angolo di rotazione se il pennello è un LinearGradientBrush
        /// </summary>
        /// <param name="b">Pennello di cui eseguire la copia</param>
        /// <returns>Ritorna la copia del pennello specificato</returns>
        public static Brush CloneBrush(Brush b)
        {
            // Clone does not carry the cached angle, so it is copied to the clone below.
            Brush c = (Brush)b.Clone();

            if (b is LinearGradientBrush)
                BrushesHelper.ShareBrushAngle((LinearGradientBrush)b, (LinearGradientBrush)c);

            return c;
        }

                /// <summary>
        /// Clona la penna specificata gestendo anche la geneazione dell'angolo di rotazione se il pennello è un LinearGradientBrush
        /// </summary>
        /// <param name="p">Penna di cui eseguire la copia</param>
        /// <returns>Ritorna la copia della penna specificato</returns>
        public static Pen ClonePen(Pen p)
        {
            // The cached pen angle is copied only when the pen's brush is a LinearGradientBrush.
            Pen newP = (Pen)p.Clone();

            if (p.Brush is LinearGradientBrush)
                BrushesHelper.SharePenAngle(p, newP);

            return newP;
        }

        #region "Gestione dell'angolo di rotazione dei pennelli"
        /// <summary>
        /// Verifica l'esistenza o meno dell'angolo del pennello specificato
        /// </summary>
        /// <param name="key">Chiave di ricerca relativa al pennello da cercare</param>
        /// <returns>Ritorna il puntatore all'oggetto se esiste, altrimenti nullo</returns>
        public static WeakReference ExistsBrushAngle(LinearGradientBrush key)
        {
            foreach (WeakReference w in brushesAngles.Keys)
                if (w.Target == key) return w;

            return null;
        }

        /// <summary>
        /// Ottiene l'angolo del pennello specificato
        /// </summary>
        /// <param name="key">Chiave di ricerca relativa al pennello da cercare</param>
        /// <returns>Ritorna l'angolo associato alla chiave di ricerca, altrimenti 0 se non ancora dichiarato</returns>
        public static float GetBrushAngle(LinearGradientBrush key)
        {
            WeakReference w = BrushesHelper.ExistsBrushAngle(key);
            if (w != null) return (float)brushesAngles[w];

            // An uncached brush reads as 0, the same as a brush that was actually stored with
            // angle 0.
            return 0;
        }

        /// <summary>
        /// Aggiunge la relzione tra il pennelloe il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="key">Chiave identificativa del pennello</param>
        /// <param name="val">Angolo di rotazione da collegare al pennello</param>
        public static void AddBrushAngle(LinearGradientBrush key, float val)
        {
            WeakReference w = BrushesHelper.ExistsBrushAngle(key);
            // Adding a key that is already present leaves its stored angle unchanged, even if val
            // differs, but the counter still advances.
            if (w == null) brushesAngles.Add(new WeakReference(key), val);

            // The sweep runs on every 100th addition, counting repeated additions too, and is
            // reset inside the sweep.
            if (BrushesHelper.brushesCount >= 100) BrushesHelper.RemoveUnreferencedBrushes();
            BrushesHelper.brushesCount++;
        }

        /// <summary>
        /// Rimuove i pennelli unreferenced
        /// </summary>
        private static void RemoveUnreferencedBrushes()
        {
            System.Collections.ArrayList removeList = new System.Collections.ArrayList();
            
            // Forces a full collection so that brushes which are no longer referenced report
            // IsAlive false. This blocks the calling thread for the duration of the collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            WeakReference w;
            foreach (KeyValuePair<WeakReference, float> kv in BrushesHelper.brushesAngles)
            {
                w = kv.Key;
                if (w.IsAlive == false) removeList.Add(kv.Key);
            }

            // Dead keys are gathered first and removed in a second pass, because a Dictionary
            // cannot be changed while it is being enumerated.
            foreach (WeakReference w2 in removeList)
                BrushesHelper.brushesAngles.Remove(w2);

            BrushesHelper.brushesCount = 0;
        }

        /// <summary>
        /// Rimuove la relzione tra il pennelloe il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="key">Chiave identificativa del pennello</param>
        public static void RemoveBrushAngle(LinearGradientBrush key)
        {
            WeakReference w = BrushesHelper.ExistsBrushAngle(key);
            if (w != null) BrushesHelper.brushesAngles.Remove(w);
        }

        /// <summary>
        /// Rimuove la relzione tra il pennelloe il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="keys">Chiavi identificative del pennello</param>
        public static void RemoveBrushAngle(LinearGradientBrush[] keys)
        {
            WeakReference w;
            foreach (LinearGradientBrush key in keys)
            {
                w = BrushesHelper.ExistsBrushAngle(key);
                if (w != null) BrushesHelper.brushesAngles.Remove(w);
            }
        }

        /// <summary>
        /// Collega la relazione tra l'angolatura del pennello specificato e l'aggiunta al pennello destinazione se non già memorizzata in cache
        /// </summary>
        /// <param name="src">Pennello collegato all'angolatura sorgente</param>
        /// <param name="dest">Pennello destinazione sul quale collegare l'angolatura sorgente</param>
        public static void ShareBrushAngle(LinearGradientBrush src, LinearGradientBrush dest)
        {
            WeakReference key1 = BrushesHelper.ExistsBrushAngle(src);
            WeakReference key2 = BrushesHelper.ExistsBrushAngle(dest);

            // An existing entry for dest is kept as it is; nothing happens if src has no cached
            // angle.
            if (key1 != null && key2 == null)
                brushesAngles.Add(new WeakReference(dest), brushesAngles[key1]);
        }
        #endregion

        #region "Gestione dell'angolo di rotazione delle penne"
        /// <summary>
        /// Verifica l'esistenza o meno dell'angolo della penna specificata
        /// </summary>
        /// <param name="key">Chiave di ricerca relativa alla penna da cercare</param>
        /// <returns>Ritorna il puntatore all'oggetto se esiste, altrimenti nullo</returns>
        public static WeakReference ExistsPenAngle(Pen key)
        {
            foreach (WeakReference w in pensAngles.Keys)
                if (w.Target == key) return w;

            return null;
        }

        /// <summary>
        /// Ottiene l'angolo della penna specificata
        /// </summary>
        /// <param name="key">Chiave di ricerca relativa alla penna da cercare</param>
        /// <returns>Ritorna l'angolo associato alla chiave di ricerca, altrimenti 0 se non ancora dichiarato</returns>
        public static float GetPenAngle(Pen key)
        {
            WeakReference w = BrushesHelper.ExistsPenAngle(key);
            if (w != null) return (float)pensAngles[w];

            return 0;
        }

        /// <summary>
        /// Aggiunge la relzione tra la penna e il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="key">Chiave identificativa della penna</param>
        /// <param name="val">Angolo di rotazione da collegare alla penna</param>
        public static void AddPenAngle(Pen key, float val)
        {
            WeakReference w = BrushesHelper.ExistsPenAngle(key);
            if (w == null) pensAngles.Add(new WeakReference(key), val);

            // Same sweep as for brushes, but every 1000 additions.
            if (BrushesHelper.pensCount >= 1000) BrushesHelper.RemoveUnreferencedPens();
            BrushesHelper.pensCount++;
        }

        /// <summary>
        /// Rimuove i pennelli unreferenced
        /// </summary>
        private static void RemoveUnreferencedPens()
        {
            System.Collections.ArrayList removeList = new System.Collections.ArrayList();

            GC.Collect();
            GC.WaitForPendingFinalizers();

            WeakReference w;
            foreach (KeyValuePair<WeakReference, float> kv in BrushesHelper.pensAngles)
            {
                w = kv.Key;
                if (w.IsAlive == false) removeList.Add(kv.Key);
            }

            foreach (WeakReference w2 in removeList)
                BrushesHelper.pensAngles.Remove(w2);

            BrushesHelper.pensCount = 0;
        }

        /// <summary>
        /// Rimuove la relzione tra la penna e il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="key">Chiave identificativa della penna</param>
        public static void RemovePenAngle(Pen key)
        {
            WeakReference w = BrushesHelper.ExistsPenAngle(key);
            if (w != null) BrushesHelper.pensAngles.Remove(w);
        }

        /// <summary>
        /// Rimuove la relzione tra la penna e il suo angolo di rotazione corrispondente se non già memorizzata in cache
        /// </summary>
        /// <param name="keys">Chiavi identificative della penna</param>
        public static void RemovePenAngle(Pen[] keys)
        {
            WeakReference w;
            foreach (Pen key in keys)
            {
                w = BrushesHelper.ExistsPenAngle(key);
                if (w != null) BrushesHelper.pensAngles.Remove(w);
            }
        }

        /// <summary>
        /// Collega la relazione tra l'angolatura della penna specificata e l'aggiunta alla penna destinazione se non già memorizzata in cache
        /// </summary>
        /// <param name="src">Pennello collegato all'angolatura sorgente</param>
        /// <param name="dest">Pennello destinazione sul quale collegare l'angolatura sorgente</param>
        public static void SharePenAngle(Pen src, Pen dest)
        {
            WeakReference key1 = BrushesHelper.ExistsPenAngle(src);
            WeakReference key2 = BrushesHelper.ExistsPenAngle(dest);

            if (key1 != null && key2 == null)
                pensAngles.Add(new WeakReference(dest), pensAngles[key1]);
        }
        #endregion
        #endregion
        #endregion

        #region "Funzioni miglioramente dello standard per i pennelli LinearGradientBrush e PathGradientBrush"
        /// <summary>
        /// Verifica se due pennelli sono uguali
        /// </summary>
        public static bool BrushesEquals(Brush b1, Brush b2)
        {
            // Brushes of different runtime types are never equal. A null argument throws here.
            if (!b1.GetType().Equals(b2.GetType())) return false;

            if (b1 is SolidBrush)
            {
                Color c1 = ((SolidBrush)b1).Color;
                return c1.Equals(((SolidBrush)b2).Color);
            }
            else if (b1 is LinearGradientBrush)
            {
                LinearGradientBrush b11 = (LinearGradientBrush)b1;
                LinearGradientBrush b12 = (LinearGradientBrush)b2;
                // Only the two end colours and the cached angle are compared; blend settings and
                // bounds are ignored.
                return b11.LinearColors[0].Equals(b12.LinearColors[0]) && b11.LinearColors[1].Equals(b12.LinearColors[1]) &&
                    GetBrushAngle(b11) == GetBrushAngle(b12);
            }
            else if (b1 is PathGradientBrush)
            {
                PathGradientBrush b11 = (PathGradientBrush)b1;
                PathGradientBrush b12 = (PathGradientBrush)b2;
                // Only the centre colour and the first surround colour are compared; the shape and
                // any other surround colours are ignored.
                return b11.CenterColor.Equals(b12.CenterColor) && b11.SurroundColors[0].Equals(b12.SurroundColors[0]);
            }
            else if (b1 is HatchBrush)
            {
                HatchBrush h1 = (HatchBrush)b1;
                HatchBrush h2 = (HatchBrush)b2;
                return h1.BackgroundColor.Equals(h2.BackgroundColor) && h1.ForegroundColor.Equals(h2.ForegroundColor) &&
                    h1.HatchStyle.Equals(h2.HatchStyle);
            }
            else if (b1 is TextureBrush)
            {
                TextureBrush t1 = (TextureBrush)b1;
                TextureBrush t2 = (TextureBrush)b2;

                // Se non coincide il tipo di mappaning non è uguale
                if (t1.WrapMode != t2.WrapMode) return false;

                // verifica del buffer
                byte[] buf1 = new byte[0], buf2 = new byte[0];
                // The images are compared by an SHA1 hash of their PNG encoding, so two textures
                // with identical pixels compare equal even if they are different Image instances.
                System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create();
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    t1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // The stream must be rewound after saving, or the hash would be computed over
                    // an empty remainder.
                    ms.Position = 0;
                    buf1 = sha.ComputeHash(ms);
                }
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    t2.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    ms.Position = 0;
                    buf2 = sha.ComputeHash(ms);
                }
                // Both hashes are SHA1 digests and so have the same length.
                for (int i = 0; i < buf1.Length; i++)
                    if (buf1[i] != buf2[i]) return false;

                return true;
            }
            
            // For any other brush type this falls back to reference equality.
            return b1.Equals(b2);
        }

        /// <summary>
        /// Verifica se due pennelli sono uguali
        /// </summary>
        public static bool PensEquals(Pen p1, Pen p2)
        {
            // Only the caps, the width and the brush are compared; dash style, line join and
            // alignment are ignored.
            if (p1.StartCap.Equals(p2.StartCap) && p1.EndCap.Equals(p2.EndCap))
                if (p1.Width.Equals(p2.Width)) return BrushesEquals(p1.Brush, p2.Brush);

            return false;
        }
        #endregion
    }
}
