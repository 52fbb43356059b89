// A stand-in for Unity's engine: the Orthello stand-in measures colliders as the engine does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Orthello")]
