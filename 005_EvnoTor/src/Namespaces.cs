// Namespaces that the game's files name only in using lines.
namespace EvnoTor.Entities.Level { }
namespace EvnoTor.Mechanics.Generic { }
namespace EvnoTor.Entities.Character.Base { }
namespace EvnoTor.Entities.Collect { }
namespace EvnoTor.Performance { }
namespace EvnoTor.TileCollisions { }
namespace EvnoTor.Entities.Collectables { }
namespace EvnoTor.Entities.Activators.Switches { }
namespace EvnoTor.Entities.Particles { }
namespace EvnoTor.Entities.UI { }
namespace EvnoTor.Entities.Activators.Crumba { }
namespace EvnoTor.Entities.Activators.Movables { }
namespace EvnoTor.Entities.Character.Ghost { }
namespace EvnoTor.Entities.Activators.Checkpoints { }
namespace SpriteEditorProject { }
