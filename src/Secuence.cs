/*
 * Runs a three-slot symbol puzzle from two 4x3 grids of pre-made objects, indexed [symbol, slot],
 * where a symbol shows when its object is active. secuence holds the player's entry and
 * combination holds the random key. F moves the selector, R cycles the selected slot's symbol, and
 * Space, if all three slots match, draws a new key and calls destroy() on the GameController on
 * the same GameObject.
 */
using UnityEngine;

public class Secuence : MonoBehaviour
{
    private GameObject[,] combination;
    private GameObject[,] secuence;
    private int column;
    private int row;
    private GameController gameController;
    public GameObject[] options;
    public GameObject[] posCombination;
    public GameObject[] posCells;
    public GameObject selector;
    void Start()
    {
        combination = new GameObject[4,3];
        secuence = new GameObject[4, 3];
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                secuence[j,i] = Instantiate(options[j]);
                secuence[j,i].transform.position = posCombination[i].transform.position;
                combination[j,i] = Instantiate(options[j]);
                combination[j,i].transform.position = posCells[i].transform.position;
                // Only the diagonal starts active, so slot i first shows symbol i in both grids
                // until generateKey replaces the key.
                if (i != j)
                {
                    secuence[j,i].SetActive(false);
                    combination[j,i].SetActive(false);
                }
            }
        }
        generateKey();
        column = 0;
        gameController = gameObject.GetComponent<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {   
            // Column wraps 0,1,2,0 so the selector cycles through the three slots.
            if (column == 2)
            {
                column = 0;
            }
            else
            {
                column += 1;
            }
            selector.transform.position = posCombination[column].transform.position;
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            // Cycling starts from the symbol the selected slot shows.
            row = 0;
            while (!secuence[row,column].activeSelf)
            {
                row += 1;
            }
            secuence[row,column].SetActive(false);
            // Row wraps after the fourth symbol: 3 goes to 0.
            if (row == 3)
            {
                row = 0;
            }
            else
            {
                row += 1;
            }
            secuence[row,column].SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.Space))
        {
            int count = 0;
            for(int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 4; i++)
                {
                    // break counts a slot at most once, so count reaches 3 only when every slot
                    // matches its key.
                    if (secuence[i,j].activeSelf && combination[i,j].activeSelf)
                    {
                        count += 1;
                        break;
                    }
                }
            }
            if (count == 3)
            {
                generateKey();
                gameController.destroy();
            }
        }
    }
    private void generateKey()
    {
        deActivate();
        Debug.Log("New Combination");
        for(int j = 0; j < 3; j++)
        {
            // Int Range excludes the max, so rand is 0 to 3; after deActivate, each column shows
            // exactly one symbol.
            int rand = Random.Range(0, 4);
            combination[rand,j].SetActive(true);
            Debug.Log(rand);
        }
    }
    private void deActivate()
    {
        for (int j = 0; j < 3; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                combination[i,j].SetActive(false);
            }
        }
    }
}
