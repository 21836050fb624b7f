// Stand-in for Unity's UI and scene management (UnityEngine.UI, UnityEngine.SceneManagement): not
// Unity's code, only the members the scripts call. Scenes are made by builders that the host
// registers under their names with Engine.scenes.
using UnityEngine;

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Color color = Color.white;
		// Sprites have no size here, so there is nothing to fit.
		public void SetNativeSize() { }
	}

	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		public float value;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

		// A load destroys the old scene's objects, but those kept with DontDestroyOnLoad, and builds
		// the new one; a name with no builder gives an empty scene of that name.
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);

		// The progress moves over a few frames; the operation is done once the new scene is in.
		public static AsyncOperation LoadSceneAsync(string sceneName) {
			var op = new AsyncOperation { scene = sceneName };
			Engine.loads.Add(op);
			return op;
		}
	}
}
