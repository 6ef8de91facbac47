// Stand-in for the tk2d plug-in's tile map runtime. PlayerControl imports its namespace but uses
// none of it, and a namespace exists only with a type in it.
namespace tk2dRuntime.TileMap
{
    static class Placeholder
    {
    }
}
