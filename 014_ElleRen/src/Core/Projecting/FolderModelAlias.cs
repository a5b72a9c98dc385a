// Model is the older name of Folder, which the model commands (AddModelCommand and its siblings) still use.
global using Model = ElleRen.Core.Projecting.Folder;
