// Stand-in for the outside library's Teigha.EditorInput namespace (no registry serves it).
namespace Teigha.EditorInput
{
    public abstract class Jig
    {
    }
}
