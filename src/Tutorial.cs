/*
 * Shows a five-page tutorial as full-screen immediate-mode GUI while isAbout is true. Start picks
 * the tall or wide texture set by the screen's height-to-width ratio, and render paints the
 * current page as the skin's box background and draws back and forward buttons. Pressing back on
 * page zero clears isAbout, which stops drawing. The last page shows a credits text area in place
 * of the forward button.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Tutorial : MonoBehaviour {
    public GUISkin aboutMenu, aboutMenuForward;
    public int currentPage;
    public Texture2D tutorial1, tutorial2, tutorial3, tutorial4, tutorial5, tutorial1Wide, tutorial2Wide, tutorial3Wide, tutorial4Wide, tutorial5Wide;
    public Texture2D[] tutorials;
    public Texture2D currentTutorial;
    public bool isAbout = true;
    private float screenRatio;

    public void Start() {

        screenRatio = (float)Screen.height / Screen.width;

        // For example, a 1080x1920 portrait screen gives about 1.78 and takes the tall set, while
        // 1024x768 gives 0.75 and takes the wide set.
        if(screenRatio >= 1.6f) {

            tutorials = new Texture2D[] { tutorial1, tutorial2, tutorial3, tutorial4, tutorial5 };

        } else {

            tutorials = new Texture2D[] { tutorial1Wide, tutorial2Wide, tutorial3Wide, tutorial4Wide, tutorial5Wide };

        }

    }

    void OnGUI() {

        if(isAbout) {

            render();

        }

    }

    public void render() {

        currentTutorial = tutorials[currentPage];

        GUI.skin = aboutMenu;
        aboutMenu.textArea.fontSize = (int)(Screen.width * 0.04f);
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

        // The box above was already drawn with the old background, so a page change appears on the
        // next GUI pass.
        aboutMenu.box.normal.background = currentTutorial;
        aboutMenu.box.active.background = currentTutorial;
        aboutMenu.box.focused.background = currentTutorial;
        aboutMenu.box.hover.background = currentTutorial;

        if(GUI.Button(new Rect(Screen.width / 20 * 1, Screen.height / 4 * 3.5f, Screen.width / 6, Screen.width / 6), string.Empty)) {

            if(currentPage > 0) {

                currentPage--;

            } else {

                isAbout = false;

            }

        }

        if(currentPage < 4) {

            GUI.skin = aboutMenuForward;

            if(GUI.Button(new Rect(Screen.width / 20 * 16, Screen.height / 4 * 3.5f, Screen.width / 6, Screen.width / 6), string.Empty)) {

                currentPage++;

            }

        } else {

            GUI.TextArea(new Rect(Screen.width / 5, Screen.height / 5 * 2, Screen.width / 5 * 3, Screen.height / 5 * 3), "\n Created by DorriTo Studio. \n \n Character sprites from: \n http://vectorcharacters.net/ ", 10000);

        }

    }

}
