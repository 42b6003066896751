/*
 * Holds a clock's id, hour and score and hands each visual change to the IView component found on
 * the given GameObject.
 */
using UnityEngine;

public class BClock
{

    public int id;
    public int current_hour;
    public float score;


    // Reference to the view
    public IView view;

    
    public BClock(int id, int current_hour, float score, GameObject reference_view)
    {

        this.id = id;
        this.current_hour = current_hour;
        this.score = score;

        view = (IView)reference_view.GetComponent(typeof(IView));

        view.set_id(id);

    }

  
    public void increment()
    {
        // The hour wraps at Config.num_divs_time: with 12 divisions, hour 11 becomes 0.
        current_hour = (current_hour + 1) % Config.num_divs_time;
        view.update_view(current_hour, Config.reinforcement_active);
    }

    public void highlight(int code)
    {
        view.highlight(code);
    }

    public void win()
    {
        view.win();
    }

    public void destroy_bclock()
    {
        view.destroy_view();
        // After this, view is null, so calling any view method on this clock throws.
        view = null;
    }

  

}
