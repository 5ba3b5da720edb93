// Files that import NumberGenerator.NumberGen write NumberGen.DBOperation for NumberGenerator.NumberGen.DBOperation.
global using NumberGen = NumberGenerator.NumberGen;

namespace NumberGenerator.NumberGen
{
    /// <summary>What an entry screen is opened for.</summary>
    public enum DBOperation { ADD, MODIFY }
}
