// Stand-in for Firebase: the game makes no Firebase call, so its namespaces are empty.
namespace Firebase { internal static class Marker { } }
namespace Firebase.Auth { internal static class Marker { } }
namespace Firebase.Database { internal static class Marker { } }
