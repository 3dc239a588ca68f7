// Stand-in for the TypeSafe library's runtime types (its generated SR* classes are in src/): a scene, layer or input axis with its name and index.
namespace TypeSafe
{
    public sealed class Scene
    {
        public Scene(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string name { get; }
        public int index { get; }
    }

    public sealed class Layer
    {
        public Layer(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string name { get; }
        public int index { get; }
    }

    public sealed class InputAxis
    {
        public InputAxis(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}
