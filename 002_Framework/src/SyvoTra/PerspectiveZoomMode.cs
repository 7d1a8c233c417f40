/*
 * Perspective zoom either by changing field of view or by translation.
 */
namespace SyvoTra
{

public enum PerspectiveZoomMode
{

    FIELD_OF_VIEW,
    TRANSLATION

}

}
