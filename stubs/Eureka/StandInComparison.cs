// Stand-in for the Eureka application: the machined stock versus design model comparison, done on
// the shapes' STL triangles against the other shape's bounding box.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Eureka;

namespace EurekaStandIn
{
    class StandInComparison : MachinedStockVsDesignModelComparison
    {
        List<KeyValuePair<Stl.Triangle, double>> mDeviations = new List<KeyValuePair<Stl.Triangle, double>>();

        public void CreateLevels(int PositiveLevels, int NegativeLevels, double Step)
        {
        }

        /// <summary>
        /// Measures the design model's triangles against the stock.
        /// </summary>
        public bool CompareColoringDesignModel(Shape DesignModel, Shape Stock)
        {
            return Compare((StandInShape)DesignModel, (StandInShape)Stock);
        }

        /// <summary>
        /// Measures the stock's triangles against the design model.
        /// </summary>
        public bool CompareColoringStock(Shape DesignModel, Shape Stock)
        {
            return Compare((StandInShape)Stock, (StandInShape)DesignModel);
        }

        public int CheckLevels(double MinDist, double MaxDist)
        {
            return InLevels(MinDist, MaxDist).Count();
        }

        public bool ExportLevels(double MinDist, double MaxDist, string FilePath)
        {
            Stl.Write(FilePath, "levels", InLevels(MinDist, MaxDist).ToList());
            return true;
        }

        public void Exit()
        {
            mDeviations.Clear();
        }

        bool Compare(StandInShape measured, StandInShape reference)
        {
            List<Stl.Triangle> triangles = measured.Triangles;
            List<Stl.Triangle> others = reference.Triangles;
            if (triangles.Count == 0 || others.Count == 0)
                return false;
            double[] min = new double[3], max = new double[3];
            for (int i = 0; i < 3; i++)
            {
                min[i] = others.SelectMany(t => t.Vertices).Min(v => v[i]);
                max[i] = others.SelectMany(t => t.Vertices).Max(v => v[i]);
            }
            mDeviations = triangles.Select(t => new KeyValuePair<Stl.Triangle, double>(t, Deviation(t, min, max))).ToList();
            return true;
        }

        IEnumerable<Stl.Triangle> InLevels(double min, double max)
        {
            return mDeviations.Where(d => d.Value >= min && d.Value <= max).Select(d => d.Key);
        }

        /// <summary>
        /// The signed distance to the box of the vertex farthest from it: positive outside the
        /// box, negative inside.
        /// </summary>
        static double Deviation(Stl.Triangle triangle, double[] min, double[] max)
        {
            double farthest = 0;
            foreach (double[] v in triangle.Vertices)
            {
                double outside = 0, inside = double.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    double d = Math.Max(Math.Max(min[i] - v[i], v[i] - max[i]), 0);
                    outside += d * d;
                    inside = Math.Min(inside, Math.Min(v[i] - min[i], max[i] - v[i]));
                }
                double distance = outside > 0 ? Math.Sqrt(outside) : -inside;
                if (Math.Abs(distance) > Math.Abs(farthest))
                    farthest = distance;
            }
            return farthest;
        }
    }

    /// <summary>
    /// ASCII STL files.
    /// </summary>
    static class Stl
    {
        internal class Triangle
        {
            internal readonly List<double[]> Vertices = new List<double[]>();
        }

        internal static List<Triangle> Read(string path)
        {
            List<Triangle> triangles = new List<Triangle>();
            Triangle current = null;
            foreach (string line in File.ReadLines(path))
            {
                string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 4 || words[0] != "vertex")
                    continue;
                if (current == null || current.Vertices.Count == 3)
                {
                    current = new Triangle();
                    triangles.Add(current);
                }
                current.Vertices.Add(words.Skip(1).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray());
            }
            triangles.RemoveAll(t => t.Vertices.Count != 3);
            return triangles;
        }

        internal static void Write(string path, string name, List<Triangle> triangles)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("solid " + name);
            foreach (Triangle triangle in triangles)
            {
                text.AppendLine("  facet normal 0 0 0");
                text.AppendLine("    outer loop");
                foreach (double[] v in triangle.Vertices)
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "      vertex {0} {1} {2}", v[0], v[1], v[2]));
                text.AppendLine("    endloop");
                text.AppendLine("  endfacet");
            }
            text.AppendLine("endsolid " + name);
            File.WriteAllText(path, text.ToString());
        }
    }
}
