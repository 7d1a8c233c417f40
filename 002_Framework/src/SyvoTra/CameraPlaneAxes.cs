/*
 * Camera movement plane: XY for side-scrolling or XZ for top-down.
 */
namespace SyvoTra
{

public enum CameraPlaneAxes
{
    XY_2D_SIDESCROLL,
    XZ_TOP_DOWN

}

}
