using UnityEngine;

/// <summary>
/// Kompontent obiektu sterowanego przez gracza, odpowiedzialny za jego poruszanie
/// </summary>
public class CharacterMoveController : MonoBehaviour {
    Vector3 transitionStartPosition;    //pozycja początkowa
    Vector3 transitionEndPosition;      //pozycja końcowa
    public bool moving = false;         //flaga określająca czy się porusza
    public bool lockActions = false;    //flaga określająca czy są ograniczone akcje
    public int standIndex = 0;          //indeks w liście obiektów GameController do którego komponent jest przypięty
    float transitionTimeCurrent = 0f;   //obecny czas animacji na potrzeby interpolacji

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // While locked, neither input nor an ongoing transition advances; a move in progress
        // freezes until unlocked.
        if (lockActions)
        {
            return;
        }

        //obsługa czasu animacji
        if (moving)
        {
            AnimateTransition(Time.deltaTime);
        }
        //sterowanie strzałkami
        else if (Input.GetKey(KeyCode.RightArrow) && !GameController.Instance.gamePaused)
        {
            standIndex++;
            StartTransition();
        }
        else if (Input.GetKey(KeyCode.LeftArrow) && !GameController.Instance.gamePaused)
        {
            standIndex--;
            StartTransition();
        }
    }

    /// <summary>
    /// Inicjuje animację poruszania się obiektu w inne miejsce
    /// </summary>
    private void StartTransition()
    {
        moving = true;
        // Clamp keeps the index inside Stands. At an edge a move still starts but ends at the same
        // stand.
        standIndex = Mathf.Clamp(standIndex, 0, GameController.Instance.Stands.Count-1);

        if (GameController.Instance.Stands.Count <= standIndex &&
            GameController.Instance.Stands[standIndex] == null) {
            return;
        }

        transitionEndPosition =
            GameController.Instance.Stands[standIndex].GetComponent<Transform>().position
            + Constants.characterStandOffset;
        transitionStartPosition = this.GetComponent<Transform>().position;
        transitionTimeCurrent = 0f;

        //dźwięk przemieszczania
        SoundController.playSound(SoundController.ruch);
    }

    /// <summary>
    /// Animuje poruszanie się obiektu w inne miejsce
    /// </summary>
    /// <param name="deltaTime">Czas który upłynął od poprzedniej klatki</param>
    private void AnimateTransition(float deltaTime)
    {
        transitionTimeCurrent += deltaTime;
        // t = elapsed / characterMoveTime. With 0.2 s, 0.1 s elapsed places the character halfway.
        // Lerp clamps t at 1, so overshoot lands on the target.
        GetComponent<Transform>().position = Vector3.Lerp(transitionStartPosition, transitionEndPosition, transitionTimeCurrent / Constants.characterMoveTime);
        if (transitionTimeCurrent >= Constants.characterMoveTime)
        {
            this.moving = false;
        }
    }
}
