/*
 * Members a view must offer: highlighting, hourly update, teardown, reinforcement, win, an id, its
 * GameObject.
 */
using UnityEngine;

public interface IView
{
    void highlight(int Code);
    void update_view(int current_hour, bool reinforcement_on);
    void destroy_view();
    void reinforce_click_moment(float range);
    void win();
    int get_id();
    void set_id(int id);
    GameObject gameObject { get; }
}
