/*
 * Snap angle choices: straight at zero degrees or diagonal at forty-five degrees.
 */
namespace SyvoTra
{

public enum SnapAngle
{

    Straight_0_Degrees,
    Diagonal_45_Degrees
}

}
