/*
 * Turns this sprite into a paintable texture and tracks progress through a fill stage and then a
 * clear stage. Start copies the sprite's texture, or a near-transparent blank sized to coverTex,
 * into eraseTex and shows that copy instead. Each Update runs only while checkActive passes and,
 * without a pen, while the mouse button is held. It maps the pointer or pen into texel
 * coordinates, then either stamps muc (ADDTEXT) or paints the segment from the previous point to
 * the current one using the rules of the current mode. Afterwards checkFill is polled until
 * eraseTex matches coverTex, the fill reactions fire once, and checkClear is polled until the
 * sampled texels are almost transparent.
 */
using UnityEngine;

public class DrawnFinal : MonoBehaviour {

    /// <summary>
    /// Chooses the Update branch and colour rule; Wait switches it to DEL, and changeRandomColor
    /// only acts while it is SEVEL.
    /// </summary>
    public MODE mode;

    [Header("4 add(add text)")]
    public Texture2D muc;

    [Header("4 drawn(-_-)")]
    public Texture2D coverTex;

    /// <summary>
    /// Brush radius in texels; pointer positions are also shifted down-left by R/2, and BIGCO
    /// triples the reach.
    /// </summary>
    public int R = 30;

    [Header("just active if things active:")]
    public GameObject[] thing2Checks;

    public Color myColor;

    private Vector3 adjust;
    private SpriteRenderer render;
    /// <summary>
    /// Working copy shown by the sprite; every paint, stamp and progress check reads and writes
    /// this texture.
    /// </summary>
    private Texture2D eraseTex;
    private Texture2D currentTex;
    private bool isClear;
    private bool isFill;

    /// <summary>
    /// True means the next painted point starts a new stroke, so no line is drawn back to where the
    /// previous stroke ended. It is set on mouse release, by Reset and after a successful fill.
    /// </summary>
    private bool inReset = true;
    /// <summary>
    /// Texel coordinates of the segment painted this frame; after painting, to becomes the next
    /// from.
    /// </summary>
    private Vector3 from;
    private Vector3 to;

    public GameObject winEffect;

    public GameObject myPen;
    public GameObject actionNext;
    public GameObject actionNext1;
    public GameObject currentObject;
    public GameObject currentObject1;
    public GameObject objectVisible;

    public GameObject effect;

    /// <summary>
    /// Texels per world unit in the painting branch; ADDTEXT and setCanFill use 100 instead.
    /// </summary>
    public int fixCicle;

    /// <summary>
    /// When set, its position replaces the mouse and painting no longer waits for a mouse button;
    /// pen1 takes its place once the fill stage ends.
    /// </summary>
    public Transform pen;
    public Transform pen1;

    /// <summary>
    /// checkClear1 makes the clear-stage reactions run once; checkEnd marks that the fill stage is
    /// over.
    /// </summary>
    private bool checkClear1;
    private bool checkEnd;
    private int dem;

    // Use this for initialization
    void Start() {
        isFill = false;
        checkEnd = false;
        checkClear1 = false;
        myColor.a = 1;
        render = GetComponent<SpriteRenderer>();
        // The blank has alpha 0.002. That is below checkClear's 0.02 threshold and below the 0.1
        // alpha gate of the colouring modes, so only TEXT and DEL change it.
        if (render.sprite == null && coverTex != null) {
            currentTex = new Texture2D(coverTex.width, coverTex.height);
            for (int i = 0; i < coverTex.width; i++) {
                for (int j = 0; j < coverTex.height; j++) {
                    currentTex.SetPixel(i, j, new Color(1, 1, 1, 0.002f));
                }
            }
            currentTex.Apply();
        }
        else {
            currentTex = render.sprite.texture;
            currentTex.Apply();
        }

        if (eraseTex == null) {
            eraseTex = new Texture2D(currentTex.width, currentTex.height);
        }
        // Painting happens on this separate copy, so the source texture's pixels stay as they
        // were.
        eraseTex.SetPixels(currentTex.GetPixels());
        eraseTex.Apply();

        // The pivot is centred, which matches Update adding half the texture size so that the
        // object's position lands on the texture's centre texel.
        render.sprite = Sprite.Create(eraseTex, new Rect(0, 0, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));


        // Invoked by name every 0.05 s, so renaming changeRandomColor would break this silently.
        InvokeRepeating("changeRandomColor", 0.05f, 0.05f);
        Debug.Log("Color:" + eraseTex.GetPixel(0, 0));
    }

    public void setAdjust(Vector3 v) {
        adjust = v;
    }


    public void setCoverText(Texture2D cover) {
        isFill = false;
        coverTex = cover;
    }

    public void setCanClear(bool bo) {
        Vector3 inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //position of mouse
        inputPos -= transform.position;
        // Maps the mouse offset at 10 texels per unit: with an offset of 1.5 on a 200-wide texture
        // and R=30, x = 15 + 100 - 15 = 100.
        int rawFromX = (int)(inputPos.x * 10) + eraseTex.width / 2 - R / 2;
        int rawFromY = (int)(inputPos.y * 10) + eraseTex.height / 2 - R / 2;
        from.x = rawFromX;
        from.y = rawFromY;
    }


    public void setCanFill(bool bo) {
        Vector3 inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //position of mouse
        inputPos -= transform.position;
        int rawFromX = (int)(inputPos.x * 100) + eraseTex.width / 2 - R / 2;
        int rawFromY = (int)(inputPos.y * 100) + eraseTex.height / 2 - R / 2;
        from.x = rawFromX;
        from.y = rawFromY;
    }

    /// <summary>
    /// Takes coordinates already in texel space, unlike setCanClear and setCanFill.
    /// </summary>
    public void setFrom(Vector3 v) {
        from = v;
    }

    bool checkActive() {
        if (thing2Checks == null) {
            return true;
        }
        foreach (var v in thing2Checks) {
            if (v.activeSelf) {
                return true;
            }
        }
        return false;
    }

    void Update() {
        if (!checkActive()) {
            return;
        }
        // Only the mouse path waits for a press; releasing sets inReset so the next press starts a
        // fresh stroke.
        if (pen == null) {
            if (!Input.GetMouseButton(0)) {
                if (!inReset) {
                    inReset = true;
                }
                return;
            }
        }

        if (mode == MODE.ADDTEXT) {
            float sizeBrush = 1;
            Vector3 inputPos;
            if (pen == null) {
                inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //position of mouse
            }
            else {
                inputPos = pen.transform.position;
            }
            inputPos -= transform.position;
            // sizeBrush is 1, and (int)1/2 is 0, so no offset is applied. An offset of (0.5, -0.2)
            // on a 256x256 texture gives (178, 108).
            int upx = (int)(inputPos.x * 100) + eraseTex.width / 2 - (int)sizeBrush / 2;
            int upy = (int)(inputPos.y * 100) + eraseTex.height / 2 - (int)sizeBrush / 2;

            // Limits the stamp to the room left before the right and top edges, and to twice the
            // room before the left and bottom edges, so the block centred on the cursor fits.
            int uppx = Mathf.Clamp(muc.width, 0, Mathf.Min(eraseTex.width - upx, 2 * upx));
            int uppy = Mathf.Clamp(muc.height, 0, Mathf.Min(eraseTex.height - upy, 2 * upy));
            Debug.Log(uppx + "," + uppy);

            // When clipped, the stamp is taken from muc's bottom-left corner, not its middle; for
            // upx=240 on a 256-wide texture only 16 columns fit, written from 232.
            Color[] stampPixels = muc.GetPixels(0, 0, uppx, uppy);
            Color[] underPixels = eraseTex.GetPixels(upx - uppx / 2, upy - uppy / 2, uppx, uppy);

            // Both arrays have the same size and row order, so index i matches the same texel;
            // opaque stamp texels replace the pixel with no blending.
            for (int i = 0; i < stampPixels.Length; i++) {
                if (stampPixels[i].a == 0) {
                    stampPixels[i] = underPixels[i];
                }
            }
            eraseTex.SetPixels(upx - uppx / 2, upy - uppy / 2, uppx, uppy, stampPixels);
            eraseTex.Apply();
        }
        else {
            Vector3 inputPos;
            if (pen == null) {
                inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //position of mouse
            }
            else {
                inputPos = pen.transform.position;
            }
            inputPos -= transform.position;
            int rawToX = (int)(inputPos.x * fixCicle);
            int rawToY = (int)(inputPos.y * fixCicle);

            // With fixCicle 100 this matches the ADDTEXT mapping, apart from the R/2 shift.
            int toX = rawToX + eraseTex.width / 2 - R / 2;
            int toY = rawToY + eraseTex.height / 2 - R / 2;

            to.x = toX;
            to.y = toY;

            if (inReset) { //Mouse down, so i cant draw line
                from.x = to.x;
                from.y = to.y;
                inReset = false;
            }

            // The work area is the stroke's bounding box grown by R (3R for BIGCO) on each side and
            // kept inside the texture.
            float sizeBrush = mode == MODE.BIGCO ? R * 3 : R;

            // Example: from (100,100), to (120,90), R=30 gives x 70..150 and y 60..130, so the
            // area is 80x70.
            int clampYMin = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - sizeBrush, 0, eraseTex.height);
            int clampXMin = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - sizeBrush, 0, eraseTex.width);
            float clampYMax = Mathf.Clamp(Mathf.Max(from.y, to.y) + sizeBrush, 0, eraseTex.height);
            float clampXMax = Mathf.Clamp(Mathf.Max(from.x, to.x) + sizeBrush, 0, eraseTex.width);
            int width = (int)(clampXMax - clampXMin);
            int height = (int)(clampYMax - clampYMin);


            // Pixels whose centres lie farther than R+1 texels from the segment are skipped; for
            // R=30 the limit is 961.
            float sizeLimitSqr = (R + 1) * (R + 1);
            if (mode == MODE.BIGCO) {
                sizeLimitSqr = (R * 3 + 1) * (R * 3 + 1);
            }

            Color[] rawPixels = eraseTex.GetPixels(clampXMin, clampYMin, width, height);

            // Outside TEXT mode this is the same array as rawPixels, not a separate copy.
            Color[] coverPixels = rawPixels;
            if (mode == MODE.TEXT) {
                coverPixels = coverTex.GetPixels(clampXMin, clampYMin, width, height);
            }
            // Shared across pixels; TEXT writes it where coverTex is transparent, while the other
            // modes overwrite it per pixel.
            Color newColor = new Color(0, 0, 0, 0.002f);
            Vector2 xy = new Vector2(clampXMin, clampYMin);
            for (int h = 0; h < height; h++) {
                for (int w = 0; w < width; w++) {
                    Vector2 pixelPos = new Vector2(w, h) + xy;
                    Vector2 centrePos = pixelPos + new Vector2(0.5f, 0.5f);
                    // Measuring to the nearest point on the whole segment paints a continuous
                    // capsule, even when the pointer jumps far in one frame.
                    float sqrDistanceToTouchLine = (centrePos - NearestPointStrict(from, to, centrePos)).sqrMagnitude;
                    if (sqrDistanceToTouchLine > sizeLimitSqr) {
                        continue;
                    }
                    switch (mode) {
                        case MODE.TEXT:
                            // TEXT ignores the existing alpha and writes either the cover texel or
                            // near-transparent black.
                            if (coverPixels[h * width + w].a != 0) {
                                rawPixels[h * width + w] = coverPixels[h * width + w];
                            }
                            else {
                                rawPixels[h * width + w] = newColor;
                            }
                            break;
                        case MODE.DEL:
                            // Alpha 0.02 is not above checkClear's 0.02 threshold, so erased
                            // pixels count as clear.
                            newColor = new Color(0, 0, 0, 0.02f);
                            sqrDistanceToTouchLine = GaussFalloff(Mathf.Sqrt(sqrDistanceToTouchLine), R);
                            // Within R+1 the falloff stays positive (about 0.0016 at 31 texels for
                            // R=30), so the keep-old branch is not reached there.
                            if (!(sqrDistanceToTouchLine > 0)) {
                                newColor = rawPixels[h * width + w];
                            }
                            rawPixels[h * width + w] = newColor;
                            break;

                        case MODE.YELLOWBOUND:
                            myColor.a = 1;
                            newColor = myColor;
                            newColor.a = 1f;
                            // The falloff uses R even in BIGCO, so values shrink fast toward the
                            // edge.
                            sqrDistanceToTouchLine = GaussFalloff(Mathf.Sqrt(sqrDistanceToTouchLine), R);
                            if (sqrDistanceToTouchLine > 0) {
                                if (!ColorDes.Compare(rawPixels[h * width + w], myColor)) {
                                    // The falloff drops below 0.05 at about 0.76R, so for R=30
                                    // pixels beyond roughly 23 texels turn yellow when
                                    // ColorDes.Compare returns false.
                                    if (sqrDistanceToTouchLine < 0.05) {
                                        newColor = Color.yellow;
                                    }
                                }
                            }
                            else {
                                newColor = rawPixels[h * width + w];
                            }
                            // Only pixels with alpha above 0.1 are recoloured, so near-transparent
                            // areas stay as they are.
                            if (rawPixels[h * width + w].a > 0.1f) {
                                rawPixels[h * width + w] = newColor;
                            }
                            break;

                        case MODE.INVISIONBOUND:
                            myColor.a = 1;
                            newColor = myColor;
                            newColor.a = 1f;
                            sqrDistanceToTouchLine = GaussFalloff(Mathf.Sqrt(sqrDistanceToTouchLine), R);
                            if (sqrDistanceToTouchLine > 0) {
                                if (!ColorDes.Compare(rawPixels[h * width + w], myColor)) {
                                    // The falloff is below 0.8 beyond about 0.24R and below 0.3
                                    // beyond about 0.52R, giving a full-colour core, then a
                                    // lighter ring at alpha 0.8, then a lighter one at 0.5.
                                    if (sqrDistanceToTouchLine < 0.8f) {
                                        newColor.r = myColor.r + 0.1f;
                                        newColor.g = myColor.g + 0.1f;
                                        newColor.b = myColor.b + 0.1f;
                                        newColor.a = 0.8f;
                                    }
                                    if (sqrDistanceToTouchLine < 0.3f) {
                                        newColor.r = myColor.r + 0.2f;
                                        newColor.g = myColor.g + 0.2f;
                                        newColor.b = myColor.b + 0.2f;
                                        newColor.a = 0.5f;
                                    }
                                }
                                else {
                                    newColor = ColorDes.ColorFaceUp(newColor);
                                }
                            }
                            else {
                                newColor = rawPixels[h * width + w];
                            }
                            if (rawPixels[h * width + w].a > 0.1f) {
                                rawPixels[h * width + w] = newColor;
                            }
                            break;

                        // Covers CO, BIGCO and SEVEL; it paints solid myColor wherever the radius
                        // test passes.
                        default:
                            newColor = myColor;
                            newColor.a = 1;
                            sqrDistanceToTouchLine = GaussFalloff(Mathf.Sqrt(sqrDistanceToTouchLine), R);
                            if (!(sqrDistanceToTouchLine > 0)) {
                                newColor = rawPixels[h * width + w];
                            }
                            if (rawPixels[h * width + w].a > 0.1f) {
                                rawPixels[h * width + w] = newColor;
                            }
                            break;
                    }
                }
            }
            // Writes back the same rectangle it read, so pixels outside the area are untouched.
            eraseTex.SetPixels(clampXMin, clampYMin, width, height, rawPixels);
            eraseTex.Apply();

            from = to;
        }


        // checkFill is polled each frame until it succeeds; the next frame takes the else branch
        // here once, because checkEnd is set before any reaction.
        if (!checkEnd) {
            if (!isFill) {
                checkFill();
            }
            else {
                checkEnd = true;
                if (currentObject != null) {
                    Destroy(currentObject);
                }
                if (effect != null) {
                    var para = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
                    Destroy(para, 5f);
                }
                if (actionNext != null) {
                    actionNext.SetActive(true);
                }
                // After the fill, strokes follow pen1, objectVisible must be assigned here, and
                // after 0.5 s Wait switches to DEL, so the second stage erases.
                if (pen1 != null) {
                    pen = pen1;
                    objectVisible.SetActive(false);
                    Invoke("Wait", 0.5f);
                }
            }
        }
        else {
            // checkClear is polled each frame; once it succeeds, the reactions run once under
            // checkClear1 and need actionNext1 and currentObject1 to be assigned.
            if (!isClear) {
                checkClear();
            }
            else {
                if (!checkClear1) {
                    checkClear1 = true;
                    actionNext1.SetActive(true);
                    currentObject1.SetActive(false);
                    if (effect != null) {
                        var para = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
                        Destroy(para, 5f);
                    }
                    Debug.Log("Solvania");
                }
            }
        }
    }

    public void Wait() {
        mode = MODE.DEL;
    }


    /// <summary>
    /// Called by name from InvokeRepeating in Start.
    /// </summary>
    void changeRandomColor() {
        if (mode == MODE.SEVEL) {
            myColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1);
        }
    }

    public void clearEraseTex() {
        Color c = new Color(1, 1, 1, 0.002f);
        for (int j = 0; j < eraseTex.height; j++) {
            for (int i = 0; i < eraseTex.width; i++) {
                eraseTex.SetPixel(i, j, c);
            }
        }
        eraseTex.Apply();
    }


    /// <summary>
    /// Samples a grid with steps of a tenth of each side; a 256-wide texture uses step 25, giving
    /// columns 0, 25, …, 250. Any sample with alpha above 0.02 fails, and success resets the
    /// texture to the blank.
    /// </summary>
    public bool checkClear() {
        int stepX = eraseTex.width / 10;
        int stepY = eraseTex.height / 10;
        isClear = true;
        for (int i = 0; i < eraseTex.width; i += stepX) {
            for (int j = 0; j < eraseTex.height; j += stepY) {
                if (eraseTex.GetPixel(i, j).a > 0.02f) {
                    isClear = false;
                    return false;
                }
            }
        }
        clearEraseTex();
        return true;
    }

    /// <summary>
    /// Only samples where coverTex is visible (alpha above 0.02) are counted. Mismatches are found
    /// with Color's != operator.
    /// </summary>
    public bool checkFill() {
        int stepX = eraseTex.width / 10;
        int stepY = eraseTex.height / 10;
        isFill = true;
        int countFalse = 0;
        int countTrue = 0;
        for (int i = 0; i < eraseTex.width; i += stepX) {
            for (int j = 0; j < eraseTex.height; j += stepY) {
                Color c = coverTex.GetPixel(i, j);
                if (c.a > 0.02f) {
                    countTrue++;
                    if (eraseTex.GetPixel(i, j) != c) {
                        countFalse++;
                    }
                }
            }
        }
        // The fill passes when no more than 10% of counted samples differ: 4 of 40 passes, 5
        // fails. With no counted samples, 0/0 is NaN, the test below is false, and the fill
        // passes.
        float x = (float)countFalse / countTrue;
        if (x > 0.1f) {
            isFill = false;
            return false;
        }
        else {
            // On success eraseTex is snapped to coverTex exactly, so leftover stray texels vanish.
            eraseTex.SetPixels(coverTex.GetPixels());
            eraseTex.Apply();
        }
        isFill = true;
        if (isFill) { //fill OK
            if (winEffect != null) {
                Instantiate(winEffect, Vector3.zero, Quaternion.identity);
            }
            if (myPen != null) {
                myPen.transform.position = Vector3.zero;
                myPen.SetActive(false);
            }
            inReset = true;
        }
        return true;
    }

    /// <summary>
    /// A zero vector gives NaN components, so NearestPointStrict does not pass it one.
    /// </summary>
    static Vector2 Normalize(Vector2 p) {
        float magnitude = p.magnitude;
        return p / magnitude;
    }

    /// <summary>
    /// Computes 360 to the power of minus (distance/radius)^2.5 minus 0.01: about 0.943 at distance
    /// 0 and about 0.0027 at the radius, and it stays positive for finite input.
    /// </summary>
    static float GaussFalloff(float distance, float inRadius) {
        return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
    }


    static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
        Vector2 fullDirection = lineEnd - lineStart;
        // A still pointer (from equals to) touches only around that one point.
        if (fullDirection.sqrMagnitude == 0) {
            return lineStart;
        }
        Vector2 lineDirection = Normalize(fullDirection);
        // lineDirection has unit length, so the divisor is 1. Example: a segment (0,0)-(10,0) and
        // point (15,3) give 15, clamped to 10, which returns (10,0).
        float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
    }

    /// <summary>
    /// Unity also calls a method with this name in the editor when the component is reset or added.
    /// </summary>
    public void Reset() {
        inReset = true;
    }

    /// <summary>
    /// Once Start has run, the pixels are copied from the origin into eraseTex. Before that, the
    /// texture becomes the sprite, which Start then copies into eraseTex.
    /// </summary>
    public void changeAllText(Texture2D inputText) {
        if (eraseTex != null) {
            for (int i = 0; i < inputText.width; i++) {
                for (int j = 0; j < inputText.height; j++) {
                    eraseTex.SetPixel(i, j, inputText.GetPixel(i, j));
                }
            }
            eraseTex.Apply();
        }
        else {
            Sprite inputSprite = Sprite.Create(inputText, new Rect(0, 0, inputText.width, inputText.height), new Vector2(0.5f, 0.5f));
            SetText(inputSprite);
        }

    }

    public void SetText(Sprite inputSprite) {
        gameObject.GetComponent<SpriteRenderer>().sprite = inputSprite;
    }

    public enum MODE {
        TEXT = 0,
        ADDTEXT,
        CO,
        BIGCO,
        DEL,
        SEVEL,
        YELLOWBOUND,
        INVISIONBOUND
    }
}
