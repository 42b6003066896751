using UnityEngine;
using System;

/// <summary>
/// This view shows the clock as a ball whose scale rises and falls with the hour.
/// </summary>
public class BallView : MonoBehaviour, IView
{

    public int id;
    protected HourLocs hour_positions;
    float maxScale;

    protected GameObject indicator;         //Il valore della rotazione dell'indicatore

    protected SpriteRenderer spriteRendererBall;
    public Sprite initialBall;
    public Sprite ambiguousBall;
    public Sprite reinforcedBall;
    protected int currentSprite;
    float reinforcement_range = 0.05f;

    
    // Use this for initialization
    void Awake()
    {
        //Mi ricavo il riferimento all'indicatore. Mi ricavo il riferimento allo SpriteRenderer del Gnomon
        indicator = this.gameObject.transform.FindChild("Indicator").gameObject;
        // The prefab needs a child named "Indicator" with a SpriteRenderer.
        spriteRendererBall = indicator.GetComponent<SpriteRenderer>();

        //Uso il meccanismo di gestione orologio sia per testa che per balla. Posizione della balla per calcolo del posizionamento
        hour_positions = new HourLocs(Config.num_divs_time, -Mathf.PI / 2f);
        maxScale = 1f;

    }


    void Start()
    {


    }

 
    /// <summary>
    /// Code 2 records the state without changing the sprite. Code 3 shows the reinforced sprite but
    /// leaves currentSprite alone, so the previous state can be restored. Other codes are ignored.
    /// </summary>
    public void highlight(int code)
    {
        if (code == 0)
        {
            spriteRendererBall.sprite = initialBall;
            currentSprite = 0;
        }
        else if (code == 1)
        {
            spriteRendererBall.sprite = ambiguousBall;
            currentSprite = 1;
        }
        else if (code == 2)
        {
            currentSprite = 2;
        }
        else if (code == 3)
        {
            spriteRendererBall.sprite = reinforcedBall;
        }
        
    }

    public void win()
    {
        // not implemented here
    }

    // esegue il lampeggio della sfera se sono in posizione corretta al clock.
    public void reinforce_click_moment(float range)
    {
        // The bounds are exclusive. With maxScale 1 and range 0.05, the window is 0.95 to 1.05.
        if (this.indicator.transform.localScale.x > this.maxScale - range && this.indicator.transform.localScale.x < this.maxScale + range)
        {
          
            this.highlight(3);


        }
        else
        {
            this.highlight(currentSprite);
        }
    }

   

    public virtual void update_view(int current_hour, bool reinforcement_on)
    {
        // l'indicatore si ingrandisce mentre corriamo in senso orario, dopo di che ci abbiamo messo a fare 1 giro facciamo 
        // il ciclo contrario.
        this.indicator.transform.localScale = new Vector2((float)(Math.Sin(-hour_positions.hourLocs[current_hour] * Math.PI / 180) + 1),
                                                      (float)(Math.Sin(-hour_positions.hourLocs[current_hour] * Math.PI / 180) + 1))
                                                         * this.maxScale / 2;


        // At the moment in position reinforces BClock
        if (reinforcement_on)
        {
            // The sprite is reset first, so leaving the window drops the reinforced sprite. When
            // currentSprite is 2, the initial sprite stays.
            spriteRendererBall.sprite = initialBall;
           reinforce_click_moment(reinforcement_range);
        }

    }

    // Destroy GameObject
    public void destroy_view()
    {
        // This destroys the whole hierarchy from the root, not just this object.
        Destroy(this.transform.root.gameObject);
    }

    

    public void set_id(int id)
    {
        this.id = id;
    }

    public int get_id()
    {
        return this.id;
    }

    public GameObject get_gameObject()
    {
        return gameObject;
    }

    GameObject IView.gameObject
    {
        get { return gameObject; }
    }
}
