// Stand-in for the Windows icon handle type HICON__ that flib_cli.CIcon takes pointers to.
public struct HICON__
{
}
