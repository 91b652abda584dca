// Stand-in for WPF's System.Windows.Media.Media3D.Point3D, which does not run here: a point with X, Y and Z.
namespace System.Windows.Media.Media3D
{
    public struct Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}
